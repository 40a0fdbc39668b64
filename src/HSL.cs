/*
 * Converts colors between RGB and HSL, with every component in the 0 to 1 range; HSLToRGB gets
 * each channel from HueToRGB, with the hue shifted a third forward for red and a third back for
 * blue.
 */
using UnityEngine;

public static class HSL
{
	public static void RGBToHSL(Color rgb, out float hue, out float saturation, out float lightness)
	{
		float R = rgb.r;
		float G = rgb.g;
		float B = rgb.b;

		float v;
		float m;
		float vm;

		hue = 0;
		saturation = 0;
		lightness = 0;

		v = Mathf.Max(new float[] { R, G, B });
		m = Mathf.Min(new float[] { R, G, B });

		lightness = (v + m) * 0.5f;

		if (Mathf.Approximately(v, m))
		{
			hue = 0;
			saturation = 0;
			return;
		}

		vm = v - m;
		// Dividing by 2 - v - m above half lightness keeps saturation within 0 to 1; e.g. (1, 0.5,
		// 0) gives lightness 0.5, so saturation is 1 / (1 + 0) = 1.
		saturation = lightness > 0.5 ? vm / (2 - v - m) : vm / (v + m);

		if (Mathf.Approximately(v, R))
		{
			// Adding 6 when G < B wraps a negative hue in the red sector, so after the divide by 6
			// the hue stays in 0 to 1.
			hue = ((G - B) / vm) + (G < B ? 6 : 0);
		}
		else if (Mathf.Approximately(v, G))
		{
			hue = ((B - R) / vm) + 2;
		}
		else
		{
			hue = ((R - G) / vm) + 4;
		}
		hue /= 6;
	}


	public static Color HSLToRGB(float hue, float saturation, float lightness, float alpha = 1)
	{
		if (Mathf.Approximately(saturation, 0))
		{
			return new Color(lightness, lightness, lightness, alpha);
		}

		float q = lightness < 0.5f ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
		float p = 2 * lightness - q;

		float r = HueToRGB(p, q, hue + 1f / 3f);
		float g = HueToRGB(p, q, hue);
		float b = HueToRGB(p, q, hue - 1f / 3f);

		return new Color(r, g, b, alpha);
	}

	/// <summary>
	/// https://stackoverflow.com/questions/2353211/hsl-to-rgb-color-conversion
	/// Helper method that converts hue to rgb
	/// </summary>
	static float HueToRGB(float p, float q, float t)
	{
		if (t < 0f)
		{
			t += 1f;
		}

		if (t > 1f)
		{
			t -= 1f;
		}

		if (t < 1f / 6f)
		{
			return p + (q - p) * 6f * t;
		}

		if (t < 1f / 2f)
		{
			return q;
		}

		if (t < 2f / 3f)
		{
			return p + (q - p) * (2f / 3f - t) * 6f;
		}

		return p;
	}
}
