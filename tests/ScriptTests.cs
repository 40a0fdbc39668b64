/*
 * Drives engine components step by step and checks what they produce: a fly camera's movement and
 * physics toggle, a game-over animation sampled at set times, a map ping marker, and the gizmos a
 * probe draws around a vendor van. Each test builds its objects with Scene.Make, fills named
 * fields with Set, then calls the component's methods directly. It sets Time.deltaTime and the
 * held keys itself to control what each frame sees. Gizmo output is compared as text captured from
 * the console by Draw.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    [Fact]
    public void FlyCameraMovesInItsOwnAxesWhileOn()
    {
        var body = Scene.Make<Rigidbody>();
        var flyCamera = Scene.Make<JalriLia>();
        flyCamera.enabled = false;
        flyCamera.targetBody = body;
        // A 90 degree turn about y points the camera's forward along world +x, so forward motion
        // must show in x and leave z at 0.
        flyCamera.transform.rotation = Quaternion.Euler(0, 90, 0);

        flyCamera.SwitchJalriLia();
        Assert.True(body.isKinematic);
        // The keys stay held only across this one Update and are cleared right after, so no later
        // test starts with them down.
        Input.heldKeys.UnionWith(new[] { KeyCode.W, KeyCode.LeftShift });
        Time.deltaTime = 0.5f;
        flyCamera.Update();
        Input.heldKeys.Clear();
        // 20 units in 0.5 s is 40 units per second forward with Shift held.
        Assert.Equal(20f, flyCamera.transform.position.x, 3);
        Assert.Equal(0f, flyCamera.transform.position.z, 3);

        // Switching a second time must hand the body back to physics.
        flyCamera.SwitchJalriLia();
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void GameOverAnimationFollowsItsTimer()
    {
        var animation = Scene.Make<GameOverAnimation>(active: false);
        TMP_Text text = animation.Set("text", Scene.Make<TMP_Text>(animation.transform));
        Image outline = animation.Set("outline", Scene.Make<Image>(animation.transform));
        Image background = animation.Set("background", Scene.Make<Image>(animation.transform));
        Image icon = animation.Set("icon", Scene.Make<Image>(animation.transform));
        animation.Set("outlineGreen", new Color(0, 1, 0));
        animation.Set("backgroundGreen", new Color(0, 0.5f, 0));
        animation.Set("textGreen", new Color(0, 0.8f, 0));
        animation.Set("textRed", new Color(0.8f, 0, 0));
        CanvasGroup group = animation.Set("canvasGroup", animation.gameObject.AddComponent<CanvasGroup>());
        var stripe = animation.Set("horizontalStripe", (RectTransform)outline.transform);
        animation.Set("textTranform", (RectTransform)text.transform);
        animation.gameObject.SetActive(true);
        var sprite = new Sprite();

        animation.StartAnimation("Extracted", sprite, true);
        Assert.Equal(("Extracted", new Color(0, 0.8f, 0), new Color(0, 0.5f, 0), new Color(0, 1, 0), sprite), (text.text, text.color, background.color, outline.color, icon.sprite));
        // At the start of the timer the group is transparent, the stripe has no height and the
        // text is scaled down to 0.75.
        Assert.Equal((0f, 0f, 0.75f), (group.alpha, stripe.sizeDelta.y, text.transform.localScale.x));

        // Steps of 0.1 s and then 0.9 s add up to 1 s, where the animation must report its end.
        // The 0.1 s sample checks the values part way through.
        Time.deltaTime = 0.1f;
        animation.Animate();
        Assert.Equal((0.3f, 100f, 0.8f), (group.alpha, stripe.sizeDelta.y, text.transform.localScale.x), new Close());
        Assert.False(animation.ReachedEnd);
        Time.deltaTime = 0.9f;
        animation.Animate();
        Assert.True(animation.ReachedEnd);
        Assert.Equal((1f, 200f, 1.25f), (group.alpha, stripe.sizeDelta.y, text.transform.localScale.x), new Close());

        // Restarting with false must switch the text to the red colour and clear the end flag.
        animation.StartAnimation("Dead", sprite, false);
        Assert.Equal(new Color(0.8f, 0, 0), text.color);
        Assert.False(animation.ReachedEnd);
    }

    /// <summary>
    /// Compares float triples by their summed absolute difference below 1e-4, since steps like 0.1f
    /// do not add up to exact values. GetHashCode returns 0 for every value, so each comparison
    /// falls through to Equals.
    /// </summary>
    class Close : System.Collections.Generic.IEqualityComparer<(float, float, float)>
    {
        public bool Equals((float, float, float) a, (float, float, float) b) => Math.Abs(a.Item1 - b.Item1) + Math.Abs(a.Item2 - b.Item2) + Math.Abs(a.Item3 - b.Item3) < 1e-4;

        public int GetHashCode((float, float, float) value) => 0;
    }

    [Fact]
    public void PingMarkerShowsHidesAndTakesColour()
    {
        // SetVisible must drive the image's enabled flag both ways.
        var marker = Scene.Make<MapMenuPingMarker>();
        Image image = marker.Set("image", marker.gameObject.AddComponent<Image>());
        marker.SetVisible(false);
        Assert.False(image.enabled);
        marker.SetVisible(true);
        Assert.True(image.enabled);
        marker.SetColor(Colors.cyan);
        Assert.Equal(Colors.cyan, image.color);
    }

    [Fact]
    public void VanGizmosMarkInsidePointsAndWhereTheyMoveTo()
    {
        var van = Scene.Make<VendorVan>();
        van.Set("boxObstacle", van.gameObject.AddComponent<BoxObstacle>()).Set("size", new Vector2(2, 4));
        van.transform.SetPositionAndRotation(new Vector3(10, 0, 0), Quaternion.Euler(0, 90, 0));
        // The vendor is activated only after its van field is set.
        var vendor = Scene.Make<VendorController>(active: false);
        vendor.Set("van", van);
        vendor.gameObject.SetActive(true);
        var probe = Scene.Make<PointInsideVanTest>();
        probe.Set("depenetrateDistance", 0.5f);

        // Inside the box the probe draws a red sphere, a cyan line to the pushed-out point and a
        // yellow cube there. The end point is 1.1 along world z, which matches the 0.6 to the near
        // side of the 2-wide box turned to face z, plus the 0.5 depenetrateDistance.
        probe.transform.position = new Vector3(10.5f, 1, 0.4f);
        Assert.Equal(new[]
        {
            "WireSphere (10.50, 1.00, 0.40) radius 0.5 RGBA(1.000, 0.000, 0.000, 1.000)",
            "Line (10.50, 1.00, 0.40) to (10.50, 1.00, 1.50) RGBA(0.000, 1.000, 1.000, 1.000)",
            "WireCube (10.50, 1.00, 1.50) size (0.10, 0.10, 0.10) RGBA(1.000, 0.920, 0.016, 1.000)"
        }, Draw(probe));

        // Three units along the van's length is past half of 4, so the probe is outside: a green
        // sphere, a zero-length line and no cube.
        probe.transform.position = new Vector3(13, 0, 0);
        Assert.Equal(new[]
        {
            "WireSphere (13.00, 0.00, 0.00) radius 0.5 RGBA(0.000, 1.000, 0.000, 1.000)",
            "Line (13.00, 0.00, 0.00) to (13.00, 0.00, 0.00) RGBA(0.000, 1.000, 1.000, 1.000)"
        }, Draw(probe));
    }

    /// <summary>
    /// Swaps the console writer for a StringWriter while the gizmos draw, since the gizmo calls
    /// here write text lines to Console.Out. It then puts the old writer back and splits the
    /// capture into lines, dropping the empty piece after the last newline.
    /// </summary>
    static string[] Draw(PointInsideVanTest probe)
    {
        TextWriter console = Console.Out;
        var drawn = new StringWriter();
        Console.SetOut(drawn);
        probe.OnDrawGizmos();
        Console.SetOut(console);
        return drawn.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }
}
