// Stand-in for the NGUI widget library: text measuring with a plain fixed-width font model.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Measures text for the label that last called UpdateNGUIText. A wide (CJK) character is fontSize
/// wide, any other half of it; colour and style codes like [ff0000] or [-] take no room.
/// </summary>
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    static readonly Regex s_codes = new Regex(@"\[(?:-|[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|/?[bisuc]|/?url(?:=[^\]]*)?)\]");

    public static int fontSize = 16;
    public static int spacingX;
    public static float finalLineHeight = 16f;
    public static int rectWidth = int.MaxValue;

    /// <summary>Readies the glyphs of the given characters; the fixed-width model has nothing to load.</summary>
    public static void Prepare(string text)
    {
    }

    public static float GetGlyphWidth(char c)
    {
        return (c >= 0x2E80 ? fontSize : fontSize * 0.5f) + spacingX;
    }

    /// <summary>Width of the widest line and height of all lines.</summary>
    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new Vector2(0f, 0f);
        }
        string[] lines = s_codes.Replace(text, "").Split('\n');
        float w = 0f;
        foreach (string line in lines)
        {
            float lw = 0f;
            foreach (char c in line)
            {
                lw += GetGlyphWidth(c);
            }
            w = Mathf.Max(w, lw);
        }
        return new Vector2(w, lines.Length * finalLineHeight);
    }

    /// <summary>Inserts line breaks so no line is wider than rectWidth; false if a glyph fits nowhere.</summary>
    public static bool WrapText(string text, out string final)
    {
        StringBuilder sb = new StringBuilder(text.Length);
        float x = 0f;
        bool fits = true;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            Match m = c == '[' ? s_codes.Match(text, i) : null;
            if (m != null && m.Success && m.Index == i)
            {
                sb.Append(m.Value);
                i += m.Length - 1;
                continue;
            }
            if (c == '\n')
            {
                x = 0f;
            }
            else
            {
                float gw = GetGlyphWidth(c);
                if (x > 0f && x + gw > rectWidth)
                {
                    sb.Append('\n');
                    x = 0f;
                }
                fits &= gw <= rectWidth;
                x += gw;
            }
            sb.Append(c);
        }
        final = sb.ToString();
        return fits;
    }
}
