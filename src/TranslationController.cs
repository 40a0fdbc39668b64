using System.Collections.Generic;
using UnityEngine;

public class TranslationController : MonoBehaviour
{
    public static TranslationController instance;

    /// <summary>
    /// Translations.txt: one "key=text" a line.
    /// </summary>
    [SerializeField]
    private TextAsset translationTable;

    private readonly Dictionary<string, string> translations = new Dictionary<string, string>();

    private void Awake()
    {
        instance = this;
        foreach (string line in translationTable.text.Split('\n'))
        {
            string[] parts = line.TrimEnd('\r').Split('=', 2);
            if (parts.Length == 2)
                translations[parts[0]] = parts[1];
        }
    }

    /// <summary>
    /// A key the table lacks is shown as the key itself.
    /// </summary>
    public string GetTranslatedTagged(string tag)
    {
        return translations.TryGetValue(tag, out string text) ? text : tag;
    }
}
