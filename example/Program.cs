// The engine's part, done by hand: builds one scene in the Unity stand-in (stubs/) as the game's
// scene and prefabs would load, wakes it, sets each part of the game going once and prints what
// it shows. The store's stand-in says the paid edition is not owned, so paid items stay blocked.
using System;
using System.IO;
using System.Linq;
using Pathfinding;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ID = InventoryItem.ID;
using Tier = DatabaseItem.Tier;

// Everything is built under this root while it is inactive, so components' Awake methods wait
// until their serialized fields are filled; activating the root further down wakes them together.
var scene = new GameObject("Scene");
scene.SetActive(false);
// Gives each new object a RectTransform and hangs it under the given component's object, or under
// the scene root when parent is null, so nothing is created outside the inactive scene.
T Make<T>(Component parent) where T : Component
{
    var gameObject = new GameObject(typeof(T).Name, typeof(RectTransform));
    gameObject.transform.parent = parent == null ? scene.transform : parent.transform;
    return gameObject.AddComponent<T>();
}
// Joins the text of the TMP_Text components on root and below it with " | ", giving for example "a
// | b"; by Unity's default, inactive objects are left out.
string Texts(Component root) => string.Join(" | ", root.GetComponentsInChildren<TMP_Text>().Select(t => t.text));
// Five colours, one per Tier value, from grey for Tier1 to orange for Tier5; the same array also
// sets the number of tier toggles and serves as the wave-mode and difficulty title colours.
Color[] colors = { new Color(0.6f, 0.6f, 0.6f), new Color(0.2f, 0.8f, 0.2f), new Color(0.2f, 0.4f, 1f), new Color(0.7f, 0.2f, 0.9f), new Color(1f, 0.6f, 0f) };

// The item database.
var items = Make<ItemsBase>(null);
// The sprite is named after the ID so printed sprite names show which item they belong to; the
// list keeps the order in which items are made, and the loadout list below uses that order.
T Item<T>(ID id, Tier tier) where T : DatabaseItem
{
    T item = Make<T>(items);
    (item.itemID, item.tier, item.sprite) = (id, tier, new Sprite { name = id.ToString() });
    items.Items.Add(item);
    return item;
}
// shotsToKillTier1 is 100 divided by the damage, rounded up: 25 gives 4, 22 gives 5, 80 gives 2
// and 35 gives 3.
DatabaseGun Gun(ID id, Tier tier, ID ammo, DatabaseGun.GunClass gunClass, float dmg, int maxAmmo)
{
    DatabaseGun gun = Item<DatabaseGun>(id, tier);
    (gun.ammoID, gun.gunClass, gun.dmg, gun.maxAmmo, gun.pierce, gun.recoil) = (ammo, gunClass, dmg, maxAmmo, 1, new Vector2(0.5f, 1f));
    (gun.otherStats.sustainFireMulti, gun.otherStats.shotsToKillTier1) = (0.8f, (int)Math.Ceiling(100 / dmg));
    return gun;
}
Gun(ID.Glock, Tier.Tier1, ID.Ammo9mm, DatabaseGun.GunClass.Pistol, 25, 17);
Gun(ID.MP5, Tier.Tier1, ID.Ammo9mm, DatabaseGun.GunClass.SMG, 22, 30).upgradeResult = true;
Gun(ID.Shotgun, Tier.Tier2, ID.Ammo12Gauge, DatabaseGun.GunClass.Shotgun, 80, 8);
Gun(ID.M4, Tier.Tier2, ID.Ammo556, DatabaseGun.GunClass.Rifle, 35, 30).PriceLocking = PriceLocking.PaidEdition;
// These ammo IDs match the guns' ammoID values.
foreach (ID ammo in new[] { ID.Ammo9mm, ID.Ammo12Gauge, ID.Ammo556 }) Item<DatabaseItem>(ammo, Tier.Tier1);
Item<DatabaseThrowable>(ID.Grenade, Tier.Tier1).stackMax = 3;
Item<DatabaseMelee>(ID.Machete, Tier.Tier1);
Item<DatabaseConsumable>(ID.Bandage, Tier.Tier1);

// The translation table the game ships, and the multiplayer flag.
Make<TranslationController>(null).Set("translationTable", new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Translations.txt"))));
// Only its Awake runs, so IsMultiplayer keeps its default false.
Make<MultiplayerController>(null);

// The debug command line's quick buttons.
var commandLine = Make<TMP_InputField>(null);
// The template carries an Image, which AddButton tints by tier, and a TMP_Text child, which
// SpawnButton fills with the command; the template stays inactive and SpawnButton activates each
// copy.
var buttonPrefab = Make<Button>(null);
buttonPrefab.gameObject.AddComponent<Image>();
Make<TMP_Text>(buttonPrefab);
buttonPrefab.gameObject.SetActive(false);
var quickButtons = Make<CommandLineQuickButtonsPanel>(null);
quickButtons.gameObject.SetActive(false);
// Groups are kept by field name so each one's buttons can be printed after the panel opens.
var groups = new System.Collections.Generic.Dictionary<string, CommandLineQuickButtons>();
foreach (string name in new[] { "tier1Weapons", "tier2Weapons", "tier3Weapons", "tier4Weapons", "tier5Weapons", "ammoButtons", "miscItemButtons", "consumableButtons", "waveButtons", "otherButtons" })
{
    // Each group has its own object under the panel and uses its own transform as content, so its
    // buttons land under it and Texts(group) sees only them.
    var group = groups[name] = quickButtons.Set(name, Make<CommandLineQuickButtons>(quickButtons));
    group.Set("buttonPrefab", buttonPrefab);
    group.Set("content", group.transform);
    group.Set("commandLineInput", commandLine);
    group.Set("tierColors", colors);
}

// The weapons table, with a line prefab that stays inactive.
var line = Make<WeaponsTableLine>(null);
line.gameObject.SetActive(false);
// These three images are made first and in this order, so a line's child Images are background,
// sprite and ammoSprite, then the cells holder.
foreach (string name in new[] { "background", "sprite", "ammoSprite" }) line.Set(name, Make<Image>(line));
line.Set("nameText", Make<TMP_Text>(line));
line.Set("cellsContent", Make<Image>(line).transform);
// The cell template sits at the scene root, outside the line, so it isn't counted among a line's
// texts.
line.Set("cellPrefab", Make<TMP_Text>(null));
line.Set("tierColors", colors);
var weaponsTable = Make<WeaponsTable>(null);
weaponsTable.gameObject.SetActive(false);
weaponsTable.Set("linePrefab", line.gameObject);
// The table's own transform is the content, so the lines it holds are found by searching the
// table's children.
weaponsTable.Set("content", weaponsTable.transform);
weaponsTable.Set("inaccessibleToggle", Make<Toggle>(null));
// One toggle per colour, five in all; the returned array is kept so the Tier1 toggle at index 0
// can be switched on below.
Toggle[] tierToggles = weaponsTable.Set("tierToggles", colors.Select(_ => Make<Toggle>(null)).ToArray());
// One gradient object serves every stat column: red at 0, green at 1, with maxValue 10.
var statGradient = new WeaponsTable.StatGradient { maxValue = 10, shotToKillGradient = new Gradient { colorKeys = new[] { new GradientColorKey(Colors.red, 0), new GradientColorKey(Colors.green, 1) } } };
foreach (string name in new[] { "hsToKillGradient", "dpsGradient", "sdpsGradient", "sdpsHsGradient", "sdpsHspGradient", "recoilGradient", "aimSpeedGradient", "sustainFireGradient", "pierceGradient", "zoomGradient" })
    weaponsTable.Set(name, statGradient);

// The game mode details.
var details = Make<GameModeDetailsPanel>(null);
details.gameObject.SetActive(false);
details.Set("layoutTransform", (RectTransform)details.transform);
details.Set("titlePrefab", Make<TMP_Text>(null));
details.Set("textPrefab", Make<TMP_Text>(null));
details.Set("modifierQualityColor", new[] { Colors.green, Colors.white, Colors.red });
details.Set("waveModeTitleColor", colors);
// Skipping the first colour shifts difficulty titles against wave-mode titles: with the enum
// values as indexes, Hard (2) gets colors[3], purple, while Short (2) gets colors[2], blue.
details.Set("difficultyTitleColor", colors.Skip(1).ToArray());

// The loadout options list and one row prefab.
var row = Make<LoadoutOptionsListItem>(null);
// The icon is on the row itself, and the name and lock mark are children; Show turns the lock mark
// on only for options that aren't unlocked.
row.Set("icon", row.gameObject.AddComponent<Image>());
row.Set("nameText", Make<TMP_Text>(row));
row.Set("lockMark", Make<Image>(row).gameObject);
var loadoutList = Make<LoadoutOptionsListView>(null);
loadoutList.gameObject.SetActive(false);
loadoutList.Set("titleText", Make<TMP_Text>(loadoutList));
// The ScrollRect is set as scroll first and its transform becomes content, so rows are placed
// under it.
loadoutList.Set("content", loadoutList.Set("scroll", Make<ScrollRect>(loadoutList)).transform);
loadoutList.Set("closeButton", Make<Button>(loadoutList));
loadoutList.Set("itemPrefab", row);

// The appearance palettes menu.
var palettesMenu = Make<AppearancePalettesMenu>(null);
// The selection menu's palette tab and colour-set tab are its own children, and ShowPaletteTab
// swaps which of them is active.
var selectionMenu = palettesMenu.Set("appearanceSelectionMenu", Make<AppearanceSelectionMenu>(palettesMenu));
selectionMenu.Set("paletteTab", Make<Image>(selectionMenu).gameObject);
selectionMenu.Set("colorSetTab", Make<ColorSetSelector>(selectionMenu));
palettesMenu.Set("headerText", Make<TMP_Text>(palettesMenu));
palettesMenu.Set("closeButon", Make<Button>(palettesMenu));
// One palette per ColorPaletteID value, in the enum's order, so palettes[(int)id] belongs to that
// id and Array.IndexOf maps a palette back to its id in the print.
AppearancePalette[] palettes = palettesMenu.Set("palettes", Enum.GetValues<ColorPaletteID>().Select(_ => Make<AppearancePalette>(palettesMenu)).ToArray());
((RectTransform)palettes[(int)ColorPaletteID.Hair].transform).sizeDelta = new Vector2(300, 200);

// The game over animation.
var gameOver = Make<GameOverAnimation>(null);
TMP_Text gameOverText = gameOver.Set("text", Make<TMP_Text>(gameOver));
foreach (string name in new[] { "outline", "background", "icon" }) gameOver.Set(name, Make<Image>(gameOver));
(string, Color)[] gameOverColors = { ("outlineGreen", Colors.green), ("backgroundGreen", Colors.green), ("textGreen", Colors.white), ("outlineRed", Colors.red), ("backgroundRed", Colors.red), ("textRed", Colors.white) };
foreach ((string name, Color color) in gameOverColors) gameOver.Set(name, color);
// The canvas group, the stripe and the text are kept so each frame's alpha, stripe height and
// scale can be printed.
CanvasGroup gameOverGroup = gameOver.Set("canvasGroup", gameOver.gameObject.AddComponent<CanvasGroup>());
RectTransform stripe = gameOver.Set("horizontalStripe", (RectTransform)Make<Image>(gameOver).transform);
gameOver.Set("textTranform", (RectTransform)gameOverText.transform);

// The fly camera, the vendor's van and a point to check against it.
var flyCamera = Make<JalriLia>(null);
flyCamera.enabled = false;
flyCamera.targetBody = flyCamera.gameObject.AddComponent<Rigidbody>();
var van = Make<VendorVan>(null);
// Set returns the BoxObstacle, so the chained call sets its size: 2 wide along local x and 4 long
// along local z.
van.Set("boxObstacle", van.gameObject.AddComponent<BoxObstacle>()).Set("size", new Vector2(2, 4));
// Turned 90° about y, the van's right axis becomes (0, -1) on the ground and its forward becomes
// (1, 0), so the footprint spans x 8 to 12 and z -1 to 1.
van.transform.SetPositionAndRotation(new Vector3(10, 0, 0), Quaternion.Euler(0, 90, 0));
Make<VendorController>(null).Set("van", van);
var vanPoint = Make<PointInsideVanTest>(null);
vanPoint.Set("depenetrateDistance", 0.5f);

// Loading ends: the scene wakes.
scene.SetActive(true);

quickButtons.Open();
foreach ((string name, CommandLineQuickButtons group) in groups) Console.WriteLine($"Quick buttons, {name}: {Texts(group)}");
// GetComponentInChildren<Button> finds the first active button under the panel; invoking its
// onClick runs the listener SpawnButton added, which copies that button's command into the command
// line.
quickButtons.GetComponentInChildren<Button>().onClick.Invoke();
Console.WriteLine($"Command line after a click: {commandLine.text}");

weaponsTable.Open();
tierToggles[0].isOn = true;
// Skip(1).Take(2) passes over the background image and reads the gun and ammo sprites; a null
// sprite prints as empty.
foreach (WeaponsTableLine shown in weaponsTable.GetComponentsInChildren<WeaponsTableLine>())
    Console.WriteLine($"Weapons table: {Texts(shown)}; name {shown.GetComponentInChildren<TMP_Text>().color}; sprites {string.Join(", ", shown.GetComponentsInChildren<Image>().Skip(1).Take(2).Select(i => i.sprite?.name))}");

// For Short on Hard, GameModeModifiers gives five wave modifiers and four difficulty modifiers.
details.Show(new GameModeOption(WaveMode.Short, Difficulty.Hard));
foreach (TMP_Text text in details.GetComponentsInChildren<TMP_Text>()) Console.WriteLine($"Game mode details: {text.text} {text.color}");

// Only the Tier1 guns, the Glock and the MP5, are unlocked; only the M4 can be price-locked;
// tierIndex is the tier's value, which is 0 or 1 here.
loadoutList.Show(items.Items.OfType<DatabaseGun>().Select(gun => new LoadoutListingData { descriptor = gun, unlocked = gun.tier == Tier.Tier1, priceLocked = Pricing.IsBlocked(gun.PriceLocking), tierIndex = (int)gun.tier }).ToList(), LoadoutSelector.SlotID.Primary);
Console.WriteLine($"Loadout list: {Texts(loadoutList)}");

palettesMenu.Show("Hair colour", ColorPaletteID.Hair, 1);
Console.WriteLine($"Palettes menu: {Texts(palettesMenu)}; active {string.Join(", ", palettes.Where(p => p.gameObject.activeSelf).Select(p => $"{(ColorPaletteID)Array.IndexOf(palettes, p)} for colour {p.TargetColorIndex}"))}; size {((RectTransform)palettesMenu.transform).sizeDelta}");

gameOver.StartAnimation("You survived", null, true);
// Each Animate call below advances by this fixed step, and the loop ends only once ReachedEnd
// turns true.
Time.deltaTime = 0.25f;
while (!gameOver.ReachedEnd)
{
    gameOver.Animate();
    Console.WriteLine($"Game over: {gameOverText.text} {gameOverText.color} alpha {gameOverGroup.alpha:F2}, stripe {stripe.sizeDelta.y:F0}, scale {gameOverText.transform.localScale.x:F2}");
}

flyCamera.SwitchJalriLia();
// The keys go into Input's held set before the single Update, which runs with a 0.1 step.
Input.heldKeys.UnionWith(new[] { KeyCode.W, KeyCode.D, KeyCode.LeftShift });
Time.deltaTime = 0.1f;
flyCamera.Update();
Console.WriteLine($"Fly camera: kinematic {flyCamera.targetBody.isKinematic}, at {flyCamera.transform.position}");

// Passed through VendorController.MovePointAwayFromVan at distance 0.5, the box grows to half
// sizes 1.5 by 2.5. (10.5, 1, 0.4) lies inside, 1.1 from the side and 2 from the end, so it moves
// out along the side to (10.5, 1, 1.5). (13, 0, 0) is 3 along the length, past 2.5, so it stays
// put.
foreach (Vector3 point in new[] { new Vector3(10.5f, 1, 0.4f), new Vector3(13, 0, 0) })
{
    vanPoint.transform.position = point;
    vanPoint.OnDrawGizmos();
}

// The entity stands on a road edge with pathing index 5, and the converted location is printed
// inside a PathRequest.
var location = PathfindingLocation.Convert(new EntityLocation { feature = new TerrainFeature(TerrainFeatureType.RoadEdge) { pathingIndex = 5 } });
Console.WriteLine($"Path request: {new PathRequest(location, true)}, pending loot sack: {new PendingLootSackID(1, 2)}");
var lootSack = new LootSackItemSet();
// One stack of two bandages goes into the sack, and the print reads back its first entry's ID and
// count.
lootSack.AddItems(new[] { new InventoryItem(ID.Bandage, 2) });
Console.WriteLine($"Loot sack: has items {lootSack.HasItems}, {lootSack.items[0].id} x{lootSack.items[0].count}");
var pool = new PrefabPool<PooledMarker>();
PooledMarker markerPrefab = Make<PooledMarker>(null);
PooledMarker marker = pool.Instantiate(markerPrefab, scene.transform);
// The marker is released and then asked for again with the same prefab; the print shows whether
// the pool handed back the same object.
pool.Release(marker);
Console.WriteLine($"Pool: the released marker comes back {ReferenceEquals(marker, pool.Instantiate(markerPrefab, new Vector3(1, 0, 1), Quaternion.identity, scene.transform))}");
// The seed is set before the draws below.
Randomizer.System.SetSeed(1);
HSL.RGBToHSL(Colors.pink, out float hue, out float saturation, out float lightness);
Console.WriteLine($"Randomizer: {Randomizer.System.Range(1, 7)}, even chance {Randomizer.System.EvenChance()}; pink as HSL ({hue:F2}, {saturation:F2}, {lightness:F2}), back {HSL.HSLToRGB(hue, saturation, lightness)}");

/// <summary>A pooled object of the example's own: the pool's callers hand in their prefab type.</summary>
class PooledMarker : MonoBehaviour, IPoolablePrefab
{
    /// <summary>
    /// The pool sets this to the stack the instance returns to.
    /// </summary>
    public int PoolID { get; set; }

    public void ResetPoolInstance() => transform.localScale = Vector3.one;
}
