/*
 * Fixed RGB colours with full alpha, shared as static readonly fields; most are pure mixes, but
 * yellow is (1, 0.92, 0.016) and pink is (1, 0.5, 0.8).
 */
using UnityEngine;

/// <summary>
/// The named colours of the debug tools.
/// </summary>
public static class Colors
{
    public static readonly Color red = new Color(1f, 0f, 0f);
    public static readonly Color green = new Color(0f, 1f, 0f);
    public static readonly Color cyan = new Color(0f, 1f, 1f);
    public static readonly Color yellow = new Color(1f, 0.92f, 0.016f);
    public static readonly Color white = new Color(1f, 1f, 1f);
    public static readonly Color pink = new Color(1f, 0.5f, 0.8f);
    public static readonly Color black = new Color(0f, 0f, 0f);
}
