// Stand-in for the NGUI widget library: widgets (sprites, textures, labels, panels) that keep their properties.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Anything with an alpha: a widget or a panel.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

/// <summary>A rectangle of the UI with a size, pivot, depth and colour.</summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public delegate void OnDimensionsChanged();
    public delegate bool HitCheck(Vector3 worldPos);

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int width = 100;
    public int height = 100;
    public int depth;

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    /// <summary>Where the pivot sits in the rectangle: x 0..1 from the left, y 0..1 from the bottom.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    /// <summary>The drawn rectangle in local space around the pivot: (left, bottom, right, top).</summary>
    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * width;
            float y0 = -po.y * height;
            return new Vector4(x0, y0, x0 + width, y0 + height);
        }
    }
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}

/// <summary>One named sprite of an atlas and its pixel size.</summary>
public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>Gives the widget the pixel size of its sprite in the atlas.</summary>
    public void MakePixelPerfect()
    {
        UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sd != null)
        {
            width = sd.width;
            height = sd.height;
        }
    }
}

public class UI2DSprite : UIBasicSprite
{
    public Sprite sprite2D;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    /// <summary>True when the widget keeps its size when its texture changes.</summary>
    public virtual bool IsNotCaculate()
    {
        return false;
    }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Crispness { Never, OnDesktop, Always }

    public string text = "";
    public int fontSize = 16;
    public int spacingX;
    public int spacingY;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public bool applyGradient;

    /// <summary>The text as drawn: wrapped to the width unless the label resizes freely.</summary>
    public string processedText
    {
        get
        {
            string final;
            Wrap(text, out final);
            return final;
        }
    }

    public Vector2 printedSize
    {
        get { return NGUIText.CalculatePrintedSize(processedText); }
    }

    /// <summary>Makes NGUIText measure with this label's font settings.</summary>
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = fontSize;
        NGUIText.spacingX = spacingX;
        NGUIText.finalLineHeight = fontSize + spacingY;
        NGUIText.rectWidth = overflowMethod == Overflow.ResizeFreely ? int.MaxValue : width;
    }

    /// <summary>Breaks the text into lines that fit the label's width; false when nothing fits.</summary>
    public bool Wrap(string text, out string final)
    {
        UpdateNGUIText();
        return NGUIText.WrapText(text ?? "", out final);
    }
}

public class UIPanel : UIRect
{
    public delegate void OnGeometryUpdated();
    public delegate void OnClippingMoved(UIPanel panel);

    public int depth;
    public int startingRenderQueue = 3000;
    float m_alpha = 1f;

    public override float alpha
    {
        get { return m_alpha; }
        set { m_alpha = Mathf.Clamp01(value); }
    }
}
