using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of WeaponsTable. It is filled while still inactive, so it needs no Awake.
/// </summary>
public class WeaponsTableLine : MonoBehaviour
{
    [SerializeField] Image background = default;
    [SerializeField] Image sprite = default;
    [SerializeField] Image ammoSprite = default;
    [SerializeField] TMP_Text nameText = default;
    [SerializeField] Transform cellsContent = default;
    [SerializeField] TMP_Text cellPrefab = default;
    /// <summary>
    /// Indexed by the tier's value.
    /// </summary>
    [SerializeField] Color[] tierColors = default;

    public void SetBgColor(int tier, bool hidden)
    {
        Color color = tierColors[tier];
        // Hidden guns get a darker background.
        background.color = hidden ? new Color(color.r * 0.5f, color.g * 0.5f, color.b * 0.5f, color.a) : color;
    }

    public void SetSprite(Sprite gunSprite)
    {
        sprite.sprite = gunSprite;
    }

    public void SetAmmoSprite(Sprite ammo)
    {
        ammoSprite.sprite = ammo;
    }

    public void SetName(string text, Color color)
    {
        nameText.text = text;
        nameText.color = color;
    }

    /// <summary>
    /// Appends a cell; cells keep the push order.
    /// </summary>
    public void PushValue(object value)
    {
        PushCell(value.ToString());
    }

    public void PushValue(float value, WeaponsTable.StatGradient gradient)
    {
        PushCell(value.ToString()).color = gradient.Get(value);
    }

    /// <summary>
    /// Shows 0.85 as 85%.
    /// </summary>
    public void PushValuePerc(float value, WeaponsTable.StatGradient gradient)
    {
        PushCell($"{value * 100:0}%").color = gradient.Get(value);
    }

    TMP_Text PushCell(string text)
    {
        TMP_Text cell = Instantiate(cellPrefab, cellsContent);
        cell.text = text;
        return cell;
    }
}
