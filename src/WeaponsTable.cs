/*
 * Builds a debug table with one row per DatabaseGun found in the scene, including inactive ones.
 * Open and every filter-toggle change run the same full rebuild: collect the guns again, drop the
 * hidden ones and the unchecked tiers, sort, destroy the old rows and spawn new ones. Each row
 * gets its stats pushed in a fixed sequence, and some stats carry a StatGradient that turns the
 * value into a colour.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class WeaponsTable : DebugOverlayMenu
{
    [System.Serializable] public class StatGradient
    {
        public float minValue;
        public float maxValue;
        public Gradient shotToKillGradient;

        /// <summary>
        /// InverseLerp clamps to 0..1, so values outside the range take the end colours; with min 1
        /// and max 5, a value of 3 gives 0.5, the gradient's middle.
        /// </summary>
        public Color Get(float value)
        {
            return shotToKillGradient.Evaluate(Mathf.InverseLerp(minValue, maxValue, value));
        }
    }

    [SerializeField] GameObject linePrefab = default;
    [SerializeField] Transform content = default;


    [Header("Filter")]
    [SerializeField] Toggle inaccessibleToggle = default;
    [SerializeField] Toggle[] tierToggles = default;


    [Header("Gradients")]
    [SerializeField] StatGradient hsToKillGradient = default;
    [SerializeField] StatGradient dpsGradient = default;
    [SerializeField] StatGradient sdpsGradient = default;
    [SerializeField] StatGradient sdpsHsGradient = default;
    [SerializeField] StatGradient sdpsHspGradient = default;
    [SerializeField] StatGradient recoilGradient = default;
    [SerializeField] StatGradient aimSpeedGradient = default;
    [SerializeField] StatGradient sustainFireGradient = default;
    [SerializeField] StatGradient pierceGradient = default;
    [SerializeField] StatGradient zoomGradient = default;


    List<DatabaseGun> guns = new List<DatabaseGun>();
    readonly Dictionary<DatabaseGun, WeaponsTableLine> spawnedLines
        = new Dictionary<DatabaseGun, WeaponsTableLine>();


    void Awake()
    {
        // Defaults are set before the listeners are attached, so setup triggers no rebuild; only
        // tier index 2 starts on, and at least five tier toggles must be assigned.
        inaccessibleToggle.isOn = false;
        tierToggles[0].isOn = false;
        tierToggles[1].isOn = false;
        tierToggles[2].isOn = true;
        tierToggles[3].isOn = false;
        tierToggles[4].isOn = false;

        inaccessibleToggle.onValueChanged.AddListener(FilterChanged);
        for (int i = 0; i < tierToggles.Length; i++)
        {
            tierToggles[i].onValueChanged.AddListener(FilterChanged);
        }
    }
    /// <summary>
    /// The new toggle state is ignored because the rebuild reads every toggle directly.
    /// </summary>
    void FilterChanged(bool isOn)
    {
        PopulateFull();
    }
    public void PopulateFull()
    {
        FindGuns();
        FilterGuns();
        RefreshTable();
    }
    void FindGuns()
    {
        // The list is replaced rather than filtered in place, so removals from an earlier rebuild
        // never carry over.
        guns = Object.FindObjectsByType<DatabaseGun>(FindObjectsInactive.Include, FindObjectsSortMode.None)
            .ToList();
    }
    void FilterGuns()
    {
        if (!inaccessibleToggle.isOn) guns.RemoveAll(gun => gun.hidden);

        for (int tier = 0; tier < tierToggles.Length; tier++)
        {
            // Toggle i matches guns whose tier casts to i, so guns with a tier value of
            // tierToggles.Length or more are never filtered out. The lambda runs inside RemoveAll
            // at once, so capturing the loop variable is harmless.
            if (!tierToggles[tier].isOn) guns.RemoveAll(gun => (int)gun.tier == tier);
        }

        guns.Sort(BaseSortMethod);
    }
    /// <summary>
    /// Orders by tier, then gunClass, then the raw dmg field rather than the display damage;
    /// List.Sort is unstable, so full ties may swap between rebuilds.
    /// </summary>
    int BaseSortMethod(DatabaseGun gunA, DatabaseGun gunB)
    {
        // TIER
        int tierCompare = gunA.tier.CompareTo(gunB.tier);
        if (tierCompare != 0) return tierCompare;

        // GUN CLASS
        int classCompare = gunA.gunClass.CompareTo(gunB.gunClass);
        if (classCompare != 0) return classCompare;

        return gunA.dmg.CompareTo(gunB.dmg);
    }
    
    void RefreshTable()
    {
        ClearTable();
        FillTable();
    }
    void ClearTable()
    {
        // Destroy takes effect at the end of the frame, so old rows still exist briefly alongside
        // the new ones.
        foreach (WeaponsTableLine line in spawnedLines.Values)
        {
            Destroy(line.gameObject);
        }

        spawnedLines.Clear();
    }
    void FillTable()
    {
        foreach (DatabaseGun gun in guns)
        {
            GameObject newInstance = Instantiate(linePrefab, content);
            WeaponsTableLine line = newInstance.GetComponent<WeaponsTableLine>();

            PopulateLine(line, gun);

            // The row is activated only after all its values are set.
            newInstance.SetActive(true);

            spawnedLines.Add(gun, line);
        }
    }
    void PopulateLine(WeaponsTableLine line, DatabaseGun gun)
    {
        float dmg = gun.GetDamageForStatsDisplay();

        line.SetBgColor((int)gun.tier, gun.hidden);
        line.SetSprite(gun.sprite);
        line.SetAmmoSprite(ItemsBase.instance.GetItem(gun.ammoID).sprite);
        SetGunNameAndColor(line, gun);

        // Casts to int truncate, so a display damage of 12.9 shows as 12; only the calls that pass
        // a gradient get a value colour.
        line.PushValue(gun.gunClass);
        line.PushValue(gun.supression);
        line.PushValue(gun.fullAuto);
        line.PushValue((int)dmg);
        line.PushValue(gun.rof);
        line.PushValue(gun.hsMultiplier);
        line.PushValue(gun.pierce, pierceGradient);
        line.PushValue(gun.maxAmmo);
        line.PushValue(gun.otherStats.reloadDelay);
        line.PushValuePerc(gun.otherStats.sustainFireMulti, sustainFireGradient);
        line.PushValue(gun.crowdControl);
        line.PushValue(gun.adsSpeed, aimSpeedGradient);
        line.PushValue(gun.recoil.x);
        line.PushValue(gun.recoil.y);
        line.PushValue(gun.recoilRandomness);
        line.PushValue((int)gun.spread);
        line.PushValue(gun.adsZoomLevel, zoomGradient);
        line.PushValue(gun.otherStats.feltRecoil, recoilGradient);
        line.PushValue((int)gun.otherStats.magDMGHsPierce);
        line.PushValue((int)gun.otherStats.burstDPS, dpsGradient);
        line.PushValue((int)gun.otherStats.sustDPS, sdpsGradient);
        line.PushValue((int)gun.otherStats.sustDPShs, sdpsHsGradient);
        line.PushValue((int)gun.otherStats.sustDPShsp, sdpsHspGradient);
        line.PushValue(gun.otherStats.shotsToKillTier1, hsToKillGradient);
        line.PushValue(gun.otherStats.shotsToKillTier2, hsToKillGradient);
        line.PushValue(gun.otherStats.shotsToKillTier3, hsToKillGradient);
        line.PushValue(gun.otherStats.shotsToKillTier4, hsToKillGradient);
        line.PushValue(gun.otherStats.shotsToKillTier5, hsToKillGradient);
    }
    static void SetGunNameAndColor(WeaponsTableLine line, DatabaseGun gun)
    {
        Color color = Colors.white;

        // Hidden is checked last, so a hidden upgrade result shows black, not pink.
        if (gun.upgradeResult) color = Colors.pink;
        if (gun.hidden) color = Colors.black;

        line.SetName(gun.itemID.ToString(), color);
    }

    public override void Open()
    {
        // Every open rebuilds the table, so it reflects the guns present at that moment.
        gameObject.SetActive(true);

        PopulateFull();
    }
    public override void Close()
    {
        gameObject.SetActive(false);
    }
}
