public static class LoadoutDatabase
{
    /// <summary>
    /// The slot's enum member name is the translation key.
    /// </summary>
    public static string GetTranslatedSlotName(LoadoutSelector.SlotID slotID)
    {
        return TranslationController.instance.GetTranslatedTagged(slotID.ToString());
    }
}
