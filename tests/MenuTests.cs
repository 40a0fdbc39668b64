/*
 * Drives menu screens inside the stub engine: each test builds a component tree by hand, fills
 * serialized fields by name through Set, opens or shows the menu, then reads the produced texts,
 * colours, images and active flags. Item, Gun and Database put items into a new ItemsBase, after
 * removing guns other tests left in the scene. OpenQuickButtons wires a quick-button panel to a
 * shared prefab and input field. Several panels are made inactive so their fields are set before
 * they wake.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ID = InventoryItem.ID;
using Tier = DatabaseItem.Tier;

public class MenuTests
{
    /// <summary>
    /// Five distinct colours, so each assertion can tell which index was picked, e.g. tier 3 gives
    /// Palette[2].
    /// </summary>
    static readonly Color[] Palette = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(0, 1, 1) };

    static T Item<T>(ID id, Tier tier) where T : DatabaseItem
    {
        T item = Scene.Make<T>();
        item.itemID = id;
        item.tier = tier;
        return item;
    }

    static DatabaseGun Gun(ID id, Tier tier, ID ammo, DatabaseGun.GunClass gunClass, float dmg)
    {
        // maxAmmo 30 is the count seen in quick buttons such as "get Glock 30" and in the weapons
        // table.
        DatabaseGun gun = Item<DatabaseGun>(id, tier);
        (gun.ammoID, gun.gunClass, gun.dmg, gun.maxAmmo) = (ammo, gunClass, dmg, 30);
        return gun;
    }

    static void Database(params DatabaseItem[] items)
    {
        // The stub's scene list is shared by all tests, so removing every other gun leaves a
        // scene-wide search for DatabaseGun with exactly these.
        foreach (DatabaseGun gun in Object.FindObjectsByType<DatabaseGun>(FindObjectsInactive.Include, FindObjectsSortMode.None).Except(items))
            Object.Destroy(gun.gameObject);
        Scene.Make<ItemsBase>().Items.AddRange(items);
    }

    static (CommandLineQuickButtons[], TMP_InputField) OpenQuickButtons()
    {
        var input = Scene.Make<TMP_InputField>();
        var button = Scene.Make<Button>();
        button.gameObject.AddComponent<Image>();
        Scene.Make<TMP_Text>(button.transform);
        // Made inactive, so by the stub's rule no Awake runs on the panel or the groups under it
        // until it is activated.
        var panel = Scene.Make<CommandLineQuickButtonsPanel>(active: false);
        var groups = new[] { "tier1Weapons", "tier2Weapons", "ammoButtons", "miscItemButtons", "consumableButtons", "waveButtons", "otherButtons" }.Select(field =>
        {
            var group = panel.Set(field, Scene.Make<CommandLineQuickButtons>(panel.transform));
            group.Set("buttonPrefab", button);
            group.Set("content", group.transform);
            group.Set("commandLineInput", input);
            group.Set("tierColors", Palette);
            return group;
        }).ToArray();
        // The higher tiers reuse the first group, so the returned array keeps field order: tier 1,
        // tier 2, ammo, misc, consumables, waves, other.
        foreach (string field in new[] { "tier3Weapons", "tier4Weapons", "tier5Weapons" }) panel.Set(field, groups[0]);
        panel.Open();
        return (groups, input);
    }

    [Fact]
    public void QuickButtonsListWhatTheDatabaseGrants()
    {
        // M4 gets price-locked to the paid edition, the Shotgun hidden and the M1 Garand reserved;
        // none shows among the tier buttons while the paid edition is not owned.
        DatabaseGun paid = Gun(ID.M4, Tier.Tier2, ID.Ammo556, default, 0), hidden = Gun(ID.Shotgun, Tier.Tier2, ID.Ammo12Gauge, default, 0), reserved = Gun(ID.M1Garand, Tier.Tier1, ID.M1Garand, default, 0);
        (paid.PriceLocking, hidden.hidden, reserved.reserved) = (PriceLocking.PaidEdition, true, true);
        DatabaseThrowable grenade = Item<DatabaseThrowable>(ID.Grenade, Tier.Tier1);
        grenade.stackMax = 3;
        Database(Gun(ID.MP5, Tier.Tier1, ID.Ammo9mm, default, 0), Gun(ID.Glock, Tier.Tier1, ID.Ammo9mm, default, 0), grenade,
            Item<DatabaseMelee>(ID.Machete, Tier.Tier1), paid, hidden, reserved, Item<DatabaseConsumable>(ID.Medkit, Tier.Tier2), Item<DatabaseConsumable>(ID.Bandage, Tier.Tier1));

        var (groups, input) = OpenQuickButtons();
        // Glock and MP5 carry maxAmmo 30, the grenade its stackMax 3 and the machete 1; Glock
        // precedes MP5 though MP5 was passed first.
        Assert.Equal(new[] { "get Glock 30", "get MP5 30", "get Grenade 3", "get Machete 1" }, Scene.Texts(groups[0]));
        Assert.Empty(Scene.Texts(groups[1]));
        // One button per distinct ammoID, including those of the paid, hidden and reserved guns;
        // the reserved gun's ammo is its own ID.
        Assert.Equal(new[] { "get Ammo9mm", "get Ammo556", "get Ammo12Gauge", "get M1Garand" }, Scene.Texts(groups[2]));
        Assert.Equal(new[] { "get GunClosetKey", "get DarkBlocks" }, Scene.Texts(groups[3]).Where((_, i) => i == 0 || i == 11));
        Assert.Equal(new[] { "get Bandage", "get Medkit" }, Scene.Texts(groups[4]));
        Assert.Equal(new[] { 8, 16 }, groups.Skip(5).Select(g => Scene.Texts(g).Length));
        Assert.Equal(Palette[0], groups[0].GetComponentInChildren<Image>().color);

        groups[0].GetComponentInChildren<Button>().onClick.Invoke();
        Assert.Equal("get Glock 30", input.text);

        // Owning the paid edition adds M4 to a newly opened tier 2 group; the flag is static, so
        // it is cleared again.
        Store.OwnsPaidEdition = true;
        Assert.Equal(new[] { "get M4 30" }, Scene.Texts(OpenQuickButtons().Item1[1]));
        Store.OwnsPaidEdition = false;
    }

    [Fact]
    public void WeaponsTableFiltersSortsAndColoursItsLines()
    {
        DatabaseGun rifle = Gun(ID.M4, Tier.Tier3, ID.Ammo556, DatabaseGun.GunClass.Rifle, 50), upgrade = Gun(ID.MP5, Tier.Tier3, ID.Ammo556, DatabaseGun.GunClass.Pistol, 20);
        DatabaseGun hidden = Gun(ID.Shotgun, Tier.Tier3, ID.Ammo556, DatabaseGun.GunClass.Pistol, 10), low = Gun(ID.Glock, Tier.Tier1, ID.Ammo556, DatabaseGun.GunClass.SMG, 90);
        (upgrade.upgradeResult, hidden.hidden, rifle.pierce, rifle.otherStats.sustainFireMulti) = (true, true, 5, 0.85f);
        DatabaseItem ammo = Item<DatabaseItem>(ID.Ammo556, Tier.Tier1);
        (ammo.sprite, upgrade.sprite) = (new Sprite(), new Sprite());
        Database(rifle, upgrade, hidden, low, ammo);

        var line = Scene.Make<WeaponsTableLine>(active: false);
        foreach (string field in new[] { "background", "sprite", "ammoSprite" }) line.Set(field, Scene.Make<Image>(line.transform));
        line.Set("nameText", Scene.Make<TMP_Text>(line.transform));
        line.Set("cellsContent", Scene.Make<Image>(line.transform).transform);
        line.Set("cellPrefab", Scene.Make<TMP_Text>());
        line.Set("tierColors", Palette);
        var table = Scene.Make<WeaponsTable>(active: false);
        table.Set("linePrefab", line.gameObject);
        table.Set("content", table.transform);
        Toggle hiddenToggle = table.Set("inaccessibleToggle", Scene.Make<Toggle>());
        Toggle[] tierToggles = table.Set("tierToggles", Palette.Select(_ => Scene.Make<Toggle>()).ToArray());
        var gradient = new WeaponsTable.StatGradient { maxValue = 10, shotToKillGradient = new Gradient { colorKeys = new[] { new GradientColorKey(Palette[0], 0), new GradientColorKey(Palette[1], 1) } } };
        // Every StatGradient field of the table gets this red-to-green gradient with maxValue 10.
        foreach (FieldInfo field in typeof(WeaponsTable).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == gradient.GetType()))
            field.SetValue(table, gradient);
        string[][] Lines() => table.GetComponentsInChildren<WeaponsTableLine>().Select(Scene.Texts).ToArray();

        // Glock is tier 1 and Shotgun hidden, so only MP5 (damage 20) and M4 (damage 50) show, the
        // lower damage first.
        table.Open();
        Assert.Equal(new[] { "MP5", "M4" }, Lines().Select(cells => cells[0]));
        // For M4 after the name: gun class, dmg 50, pierce 5, maxAmmo 30 and sustainFireMulti 0.85
        // shown as 85%.
        Assert.Equal(new[] { "Rifle", "0", "False", "50", "0", "0", "5", "30", "0", "85%" }, Lines()[1].Skip(1).Take(10));
        TMP_Text[] texts = table.GetComponentsInChildren<TMP_Text>();
        // texts[36] is the gradient's midpoint, red and green mixed at 0.5 into (0.5, 0.5, 0).
        Assert.Equal((Colors.pink, Colors.white, new Color(0.5f, 0.5f, 0)), (texts[0].color, texts[29].color, texts[36].color));
        Image[] images = table.GetComponentsInChildren<Image>();
        // The first line is MP5: tier 3 gives its background Palette[2], and the next two images
        // carry its sprite and its ammo item's sprite.
        Assert.Equal((Palette[2], upgrade.sprite, ammo.sprite), (images[0].color, images[1].sprite, images[2].sprite));

        // The stub's Toggle fires only on a change; with hidden guns and tier 1 shown the order is
        // tier first, then damage: Glock, then Shotgun 10, MP5 20, M4 50.
        hiddenToggle.isOn = true;
        tierToggles[0].isOn = true;
        Assert.Equal(new[] { "Glock", "Shotgun", "MP5", "M4" }, Lines().Select(cells => cells[0]));
        Assert.Equal(Colors.black, table.GetComponentsInChildren<TMP_Text>()[29].color);
        // Turning tier 3 off changes the list, so Open must have left that toggle on; only tier
        // 1's Glock stays.
        tierToggles[2].isOn = false;
        Assert.Equal(new[] { "Glock" }, Lines().Select(cells => cells[0]));
    }

    [Fact]
    public void GameModeDetailsListTitlesAndModifiersInOrder()
    {
        Scene.LoadTranslations();
        var multiplayer = Scene.Make<MultiplayerController>();
        var panel = Scene.Make<GameModeDetailsPanel>(active: false);
        panel.Set("layoutTransform", (RectTransform)panel.transform);
        panel.Set("titlePrefab", Scene.Make<TMP_Text>());
        panel.Set("textPrefab", Scene.Make<TMP_Text>());
        panel.Set("modifierQualityColor", Palette);
        // Title colours come from offset slices of Palette: short waves get Palette[4], index 2 of
        // the wave slice, and Hard gets Palette[3], index 2 of the difficulty slice.
        panel.Set("waveModeTitleColor", Palette.Skip(2).ToArray());
        panel.Set("difficultyTitleColor", Palette.Skip(1).ToArray());

        panel.Show(new GameModeOption(WaveMode.Short, Difficulty.Hard));
        Assert.Equal(new[] { "Short waves:", ". Bosses go up to 3", ". Reduced time between waves", ". More zombies in the starting waves", ". The van doesn't spawn", ". Loadout capped at tier 2",
            "Hard:", ". Start with 2 lives", ". Increased damage taken", ". Reduced loot", ". Bosses have extra health and aggression" }, Scene.Texts(panel));
        // i % 6 < 2 picks texts 0, 1, 6 and 7: each title and its first modifier, both modifiers
        // coloured by modifierQualityColor index 2.
        Assert.Equal(new[] { Palette[4], Palette[2], Palette[3], Palette[2] }, panel.GetComponentsInChildren<TMP_Text>().Select(t => t.color).Where((_, i) => i % 6 < 2));

        multiplayer.IsMultiplayer = true;
        // The new listing replaces the old one; Normal and Easy take index 0 of their title
        // slices, Palette[2] and Palette[1].
        panel.Show(new GameModeOption(WaveMode.Normal, Difficulty.Easy));
        Assert.Equal(new[] { "Normal:", ". Loadout capped at tier 3", "Easy:", ". Reduced damage and stamina drain", ". Increased ammo loot" }, Scene.Texts(panel));
        Assert.Equal(new[] { Palette[2], Palette[1], Palette[1], Palette[0], Palette[0] }, panel.GetComponentsInChildren<TMP_Text>().Select(t => t.color));
        Assert.Equal("NoSuchKey", TranslationController.instance.GetTranslatedTagged("NoSuchKey"));
    }

    [Fact]
    public void LoadoutListShowsNothingThenUnlockedLockedAndPriceLocked()
    {
        Scene.LoadTranslations();
        LoadoutListingData Listing(ID id, bool unlocked, bool priceLocked, int tier) => new LoadoutListingData { descriptor = Item<DatabaseItem>(id, default), unlocked = unlocked, priceLocked = priceLocked, tierIndex = tier };
        var row = Scene.Make<LoadoutOptionsListItem>();
        row.Set("icon", row.gameObject.AddComponent<Image>());
        row.Set("nameText", Scene.Make<TMP_Text>(row.transform));
        row.Set("lockMark", Scene.Make<Image>(row.transform).gameObject);
        var view = Scene.Make<LoadoutOptionsListView>(active: false);
        view.Set("titleText", Scene.Make<TMP_Text>(view.transform));
        view.Set("content", view.Set("scroll", Scene.Make<ScrollRect>(view.transform)).transform);
        Button close = view.Set("closeButton", Scene.Make<Button>(view.transform));
        view.Set("itemPrefab", row);

        view.Show(new[] { Listing(ID.Glock, true, false, 1), Listing(ID.MP5, false, false, 2), Listing(ID.Machete, true, true, 2), Listing(ID.M4, true, false, 3),
            Listing(ID.Shotgun, false, false, 0), Listing(ID.Grenade, false, true, 1) }.ToList(), LoadoutSelector.SlotID.Primary);
        // After the title and a Nothing row come unlocked items by tier descending (M4 3, Glock
        // 1), locked ones ascending (Shotgun 0, MP5 2), then price-locked ones (Grenade 1, Machete
        // 2).
        Assert.Equal(new[] { "Primary weapon", "Nothing", "M4", "Glock", "Shotgun", "MP5", "Grenade", "Machete" }, Scene.Texts(view));
        // Inactive objects are skipped, so 2 images mean a visible lock mark: on Shotgun, MP5 and
        // Grenade, whose unlocked is false, but not on Machete or Nothing.
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 1 }, view.GetComponentsInChildren<LoadoutOptionsListItem>().Select(r => r.GetComponentsInChildren<Image>().Length));

        view.Show(new[] { Listing(ID.Glock, true, false, 1) }.ToList(), LoadoutSelector.SlotID.Melee);
        Assert.Equal(new[] { "Melee weapon", "Nothing", "Glock" }, Scene.Texts(view));
        close.onClick.Invoke();
        Assert.False(view.gameObject.activeSelf);
    }

    [Fact]
    public void PalettesMenuShowsOnlyTheAskedPalette()
    {
        var menu = Scene.Make<AppearancePalettesMenu>(active: false);
        TMP_Text header = menu.Set("headerText", Scene.Make<TMP_Text>(menu.transform));
        var selection = menu.Set("appearanceSelectionMenu", Scene.Make<AppearanceSelectionMenu>(menu.transform));
        GameObject paletteTab = selection.Set("paletteTab", Scene.Make<Image>(menu.transform, false).gameObject);
        ColorSetSelector colorSetTab = selection.Set("colorSetTab", Scene.Make<ColorSetSelector>(menu.transform));
        Button close = menu.Set("closeButon", Scene.Make<Button>(menu.transform));
        AppearancePalette[] palettes = menu.Set("palettes", Palette.Select(_ => Scene.Make<AppearancePalette>(menu.transform)).ToArray());
        ((RectTransform)palettes[1].transform).sizeDelta = new Vector2(300, 200);
        menu.gameObject.SetActive(true);

        menu.Show("Hair colour", ColorPaletteID.Hair, 2);
        // Hair shows palettes[1] alone among the first three, handing it the selection menu and
        // colour index 2.
        Assert.Equal(new[] { false, true, false }, palettes.Take(3).Select(p => p.gameObject.activeSelf));
        Assert.Equal((selection, 2), (palettes[1].Menu, palettes[1].TargetColorIndex));
        Assert.Equal("Hair colour", header.text);
        Assert.Equal((true, false), (paletteTab.activeSelf, colorSetTab.gameObject.activeSelf));
        // The menu takes the shown palette's 300 by 200 size plus 10 by 45.
        Assert.Equal(new Vector2(310, 245), ((RectTransform)menu.transform).sizeDelta);
        close.onClick.Invoke();
        Assert.False(menu.gameObject.activeSelf);
    }
}
