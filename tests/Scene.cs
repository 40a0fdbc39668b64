using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine's state is global, as in a running game: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene holds them: made inactive, filled, then activated unless told not to.
/// </summary>
static class Scene
{
    public static T Make<T>(Transform parent = null, bool active = true) where T : Component
    {
        var gameObject = new GameObject(typeof(T).Name, typeof(RectTransform));
        gameObject.SetActive(false);
        gameObject.transform.parent = parent;
        T component = gameObject.AddComponent<T>();
        gameObject.SetActive(active);
        return component;
    }

    public static string[] Texts(Component root) => root.GetComponentsInChildren<TMP_Text>().Select(t => t.text).ToArray();

    public static void LoadTranslations()
    {
        var translations = Make<TranslationController>(active: false);
        translations.Set("translationTable", new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Translations.txt"))));
        translations.gameObject.SetActive(true);
    }
}
