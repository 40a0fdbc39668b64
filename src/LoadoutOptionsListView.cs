/*
 * Builds a scrollable list of loadout options for one slot. Show sets the title, destroys the
 * previous entries, scrolls to the top and calls Populate. Populate adds a "nothing" entry first,
 * then unlocked, locked and price-locked entries, each group sorted by tier. Spawned entries stay
 * in spawnedItems until the next Show, so hiding does not destroy them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Pool;
using UnityEngine.UI;

/// <summary>
/// The view shown to let a Player to choose their equipment.
/// </summary>
public class LoadoutOptionsListView : MonoBehaviour
{
    #region [SERIALIZED FIELDS]
    [SerializeField]
    private Transform content;
    [SerializeField]
    private ScrollRect scroll;
    [SerializeField]
    private Button closeButton;
    [SerializeField]
    private TMP_Text titleText;
    [SerializeField]
    private LoadoutOptionsListItem itemPrefab;

    [SerializeField, Header("Optional")]
    private ItemDescription itemDescriptionPopup;
    #endregion

    #region [PRIVATE FIELDS]
    /// <summary>
    /// Holds every instantiated entry so that Clear can destroy them.
    /// </summary>
    private readonly List<LoadoutOptionsListItem> spawnedItems = new List<LoadoutOptionsListItem>();
    #endregion

    #region [INITIALIZATION]
    private void Awake()
    {
        closeButton.onClick.AddListener(Hide);
    }

    private void OnDisable()
    {
        Hide();
    }
    #endregion

    #region [SHOW]
    public void Show(List<LoadoutListingData> allLoadouts, LoadoutSelector.SlotID slotID)
    {
        titleText.text = LoadoutDatabase.GetTranslatedSlotName(slotID);

        gameObject.SetActive(true);
        // Without this step, each Show would add its entries after the previous list.
        Clear();
        // A value of 1 is the top of a vertical ScrollRect.
        scroll.verticalNormalizedPosition = 1f;
        Populate(allLoadouts, slotID);
    }

    private void Populate(List<LoadoutListingData> allLoadouts, LoadoutSelector.SlotID slotID)
    {
        // The lists come from a pool and are returned at the end of this method.
        var unlockedEquipments = CollectionPool<List<LoadoutListingData>, LoadoutListingData>.Get();
        var lockedEquipments = CollectionPool<List<LoadoutListingData>, LoadoutListingData>.Get();
        var priceLockedEquipments = CollectionPool<List<LoadoutListingData>, LoadoutListingData>.Get();

        // The price-locked check wins, so an entry that is both unlocked and price-locked goes
        // only into the third group.
        unlockedEquipments.AddRange(allLoadouts.Where((item) => item.unlocked && !item.priceLocked));
        lockedEquipments.AddRange(allLoadouts.Where((item) => !item.unlocked && !item.priceLocked));
        priceLockedEquipments.AddRange(allLoadouts.Where((item) => item.priceLocked));

        // Unlocked entries show the highest tier first, while the other groups show the lowest
        // first: unlocked tiers 1,3,2 appear as 3,2,1, and locked tiers 3,1 appear as 1,3.
        unlockedEquipments.Sort((a, b) => b.tierIndex.CompareTo(a.tierIndex));
        lockedEquipments.Sort((a, b) => a.tierIndex.CompareTo(b.tierIndex));
        priceLockedEquipments.Sort((a, b) => a.tierIndex.CompareTo(b.tierIndex));

        AddNothingOption(slotID); //Always first
        unlockedEquipments.ForEach((itemData) => AddOption(slotID, itemData));
        lockedEquipments.ForEach((itemData) => AddOption(slotID, itemData));
        priceLockedEquipments.ForEach((itemData) => AddOption(slotID, itemData));

        // Releasing the lists is safe at this point because AddOption has already passed each
        // entry's fields to its item.
        CollectionPool<List<LoadoutListingData>, LoadoutListingData>.Release(unlockedEquipments);
        CollectionPool<List<LoadoutListingData>, LoadoutListingData>.Release(lockedEquipments);
        CollectionPool<List<LoadoutListingData>, LoadoutListingData>.Release(priceLockedEquipments);
    }

    private void AddNothingOption(LoadoutSelector.SlotID slotID)
    {
        AddOption(slotID, LoadoutListingData.Nothing);
    }

    private void AddOption(LoadoutSelector.SlotID slotID, LoadoutListingData data)
    {
        // Each entry is parented under content so that the scroll view lays it out.
        LoadoutOptionsListItem spawnedItem = Instantiate(itemPrefab, content);
        spawnedItem.Show(data.descriptor, data.unlocked, slotID, itemDescriptionPopup);
        this.spawnedItems.Add(spawnedItem);
    }
    #endregion

    #region [HIDE]
    private void Clear()
    {
        // Destroy takes effect at the end of the frame, but the list is emptied at once.
        this.spawnedItems.ForEach(x => Destroy(x.gameObject));
        this.spawnedItems.Clear();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
