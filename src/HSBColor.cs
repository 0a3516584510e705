/*
 * Holds a colour as hue, saturation, brightness and alpha, and converts it to a Unity Color with
 * the standard six-sector HSB-to-RGB formula.
 */
using UnityEngine;

/// <summary>
/// Hue, saturation and brightness, each 0 to 1, with alpha.
/// </summary>
public class HSBColor
{
    public float h;
    public float s;
    public float b;
    public float a;

    public Color ToColor()
    {
        // Hue wraps, so 1.25 acts as 0.25; times 6 gives 1.5, which is sector 1 with f = 0.5.
        float hh = Mathf.Repeat(h, 1f) * 6f;
        int sector = Mathf.FloorToInt(hh);
        float f = hh - sector;
        float p = b * (1 - s);
        float q = b * (1 - s * f);
        float t = b * (1 - s * (1 - f));
        switch (sector)
        {
            case 0: return new Color(b, t, p, a);
            case 1: return new Color(q, b, p, a);
            case 2: return new Color(p, b, t, a);
            case 3: return new Color(p, q, b, a);
            case 4: return new Color(t, p, b, a);
            // Sector 5 lands here.
            default: return new Color(b, p, q, a);
        }
    }
}
