/*
 * Shows a game-over banner whose text, colors and icon are set by StartAnimation, which also
 * resets the timer and draws the first frame. The caller then calls Animate each frame until
 * ReachedEnd. Each frame maps the clamped timer to fade, stripe height and text scale.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameOverAnimation : MonoBehaviour
{
    [SerializeField]
    private TMP_Text text;
    [SerializeField]
    private Image outline;
    [SerializeField]
    private Image background;
    [SerializeField]
    private Image icon;

    [SerializeField, Header("Colors")]
    private Color outlineRed;
    [SerializeField]
    private Color outlineGreen;

    [SerializeField]
    private Color backgroundRed;
    [SerializeField]
    private Color backgroundGreen;

    [SerializeField]
    private Color textRed;
    [SerializeField]
    private Color textGreen;

    [SerializeField, Header("Animated")]
    private CanvasGroup canvasGroup;
    [SerializeField]
    private RectTransform horizontalStripe;
    [SerializeField]
    private RectTransform textTranform;
    [SerializeField]
    private RectTransform iconTransform;

    [SerializeField]
    private float speed = 1;

    private float timer;

    public bool ReachedEnd
    {
        get
        {
            // The timer keeps growing past 1 in Animate, so this stays true until StartAnimation
            // resets it.
            return timer >= 1;
        }
    }

    public void StartAnimation(string message, Sprite sprite, bool success)
    {
        text.text = message;
        text.color = success ? textGreen : textRed;
        background.color = success ? backgroundGreen : backgroundRed;
        outline.color = success ? outlineGreen : outlineRed;

        icon.sprite = sprite;

        //reset animation parameters
        timer = 0;
        UpdateAnimation(0);
    }

    public void Animate()
    {
        // With speed 1 the animation runs one second; speed 2 halves that.
        timer += Time.deltaTime * speed;
        UpdateAnimation(Mathf.Clamp01(timer));
    }

    private void UpdateAnimation(float normalizedTime)
    {
        // Alpha is full by one third of the way. Lerp clamps its input, so the stripe reaches 200
        // at one fifth; at 0.1 it is 100.
        canvasGroup.alpha = Mathf.Clamp01(normalizedTime * 3);
        float height = Mathf.Lerp(0, 200, normalizedTime * 5);
        horizontalStripe.sizeDelta = new Vector2(horizontalStripe.sizeDelta.x, height);
        float scale = Mathf.Lerp(0.75f, 1.25f, normalizedTime);
        textTranform.localScale = new Vector3(scale, scale, 1);
    }
}
