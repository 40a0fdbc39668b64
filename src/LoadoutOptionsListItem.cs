/*
 * Fills one loadout row from an item: the item's sprite goes on the icon and its ID name becomes
 * the text. A null item clears the icon and shows the translation of "Nothing". The lock mark
 * shows only when the option isn't unlocked. The slot and popup are kept in fields.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of LoadoutOptionsListView.
/// </summary>
public class LoadoutOptionsListItem : MonoBehaviour
{
    #region [SERIALIZED FIELDS]
    [SerializeField]
    private Image icon;
    [SerializeField]
    private TMP_Text nameText;
    [SerializeField]
    private GameObject lockMark;
    #endregion

    #region [PRIVATE FIELDS]
    private LoadoutSelector.SlotID slotID;
    private ItemDescription itemDescriptionPopup;
    #endregion

    /// <summary>
    /// A null descriptor is the empty option.
    /// </summary>
    public void Show(DatabaseItem descriptor, bool unlocked, LoadoutSelector.SlotID slotID, ItemDescription itemDescriptionPopup)
    {
        this.slotID = slotID;
        this.itemDescriptionPopup = itemDescriptionPopup;
        icon.sprite = descriptor == null ? null : descriptor.sprite;
        nameText.text = descriptor == null ? TranslationController.instance.GetTranslatedTagged("Nothing") : descriptor.itemID.ToString();
        lockMark.SetActive(!unlocked);
    }
}
