// Replaces NGUI's widgets (UIRect, UIWidget, UISprite, UILabel, UITexture, UIAtlas, UIPanel, UIRoot): they keep their state, nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>A rectangle of the UI, a widget or a panel.</summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>One edge anchored to another rectangle, at <c>absolute</c> pixels from it.</summary>
    public struct AnchorPoint
    {
        public int absolute;
    }

    public AnchorPoint rightAnchor;

    /// <summary>The nearest rectangle above this one (on a blank layout, its parent's widget).</summary>
    public UIRect parent
    {
        get
        {
            Transform p = transform.parent;
            if (p == null) return null;
            UIRect r = NGUITools.FindOwn<UIRect>(p);
            return r != null ? r : p.GetComponentInParent<UIWidget>();
        }
    }
}

/// <summary>
/// A rectangle of the UI: size, depth, colour and pivot, in the local space of its transform.
/// </summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [HideInInspector][SerializeField] protected Color mColor = Color.white;
    [HideInInspector][SerializeField] protected Pivot mPivot = Pivot.Center;
    [HideInInspector][SerializeField] protected int mWidth = 100;
    [HideInInspector][SerializeField] protected int mHeight = 100;
    [HideInInspector][SerializeField] protected int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }

    public float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }

    public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in world space.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 po = NGUIMath.GetPivotOffset(mPivot);
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(x0, y0, 0f), t.TransformPoint(x0, y1, 0f),
                t.TransformPoint(x1, y1, 0f), t.TransformPoint(x1, y0, 0f),
            };
        }
    }

    /// <summary>Sizes the widget to its art. The atlases hold no sprite sizes here, so the size stays.</summary>
    public virtual void MakePixelPerfect() { }
}

/// <summary>A widget that shows one sprite of an atlas.</summary>
public class UISprite : UIWidget
{
    [HideInInspector][SerializeField] UIAtlas mAtlas;
    [HideInInspector][SerializeField] string mSpriteName = "";
    [HideInInspector][SerializeField] float mFillAmount = 1f;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

/// <summary>A widget that shows a whole texture.</summary>
public class UITexture : UIWidget
{
    [HideInInspector][SerializeField] Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

/// <summary>
/// A widget that shows text. With the overflow ResizeFreely or ResizeHeight its size follows the
/// text: a character below U+0080 is half the font size wide, any other one the whole font size,
/// and colour tags such as "[ff0000]" and "[-]" take no room.
/// </summary>
public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    static readonly Regex Symbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisu]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

    [HideInInspector][SerializeField] string mText = "";
    [HideInInspector][SerializeField] int mFontSize = 16;
    [HideInInspector][SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [HideInInspector][SerializeField] int mSpacingY;

    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

    /// <summary>Never null: setting null gives "".</summary>
    public string text { get { return mText; } set { mText = value ?? ""; Resize(); } }

    public int fontSize { get { return mFontSize; } set { mFontSize = value; Resize(); } }

    public int spacingY { get { return mSpacingY; } set { mSpacingY = value; Resize(); } }

    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; Resize(); } }

    void Resize()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        bool wrap = mOverflow == Overflow.ResizeHeight;
        int lines = 0, widest = 0;
        foreach (string line in Symbols.Replace(mText, "").Split('\n'))
        {
            int x = 0;
            lines++;
            foreach (char c in line)
            {
                int advance = c < 0x80 ? (mFontSize + 1) / 2 : mFontSize;
                if (wrap && x > 0 && x + advance > mWidth) { lines++; x = 0; }
                x += advance;
            }
            widest = Mathf.Max(widest, x);
        }
        if (!wrap) width = widest;
        height = lines * (mFontSize + mSpacingY) - mSpacingY;
    }
}

/// <summary>A sprite sheet; sprites name their atlas and a sprite in it.</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>
/// Holds widgets: their depth and alpha, and the clipped region that scroll views move: the
/// screen, in the root's units, around the panel's origin, shifted by the clip offset (moving the
/// panel by d moves the clip offset by -d, so the region stays where it is on screen).
/// </summary>
public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    public OnClippingMoved onClipMove;

    [HideInInspector][SerializeField] float mAlpha = 1f;
    [HideInInspector][SerializeField] int mDepth;
    [HideInInspector][SerializeField] Vector2 mClipOffset;

    public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    /// <summary>Centre and size of the clipped region, before the clip offset.</summary>
    internal Vector4 clipRegion
    {
        get
        {
            UIRoot root = NGUITools.FindOwn<UIRoot>(transform);
            float h = root != null ? root.activeHeight : Screen.height;
            return new Vector4(0f, 0f, h * Screen.width / Screen.height, h);
        }
    }

    public float height { get { return clipRegion.w; } }

    /// <summary>Bottom-left, top-left, top-right, bottom-right of the clipped region, in world space.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 r = clipRegion;
            float x0 = r.x + mClipOffset.x - r.z * 0.5f, y0 = r.y + mClipOffset.y - r.w * 0.5f;
            float x1 = x0 + r.z, y1 = y0 + r.w;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(x0, y0, 0f), t.TransformPoint(x0, y1, 0f),
                t.TransformPoint(x1, y1, 0f), t.TransformPoint(x1, y0, 0f),
            };
        }
    }
}

/// <summary>The top of a UI tree; the UI is laid out for a screen <c>activeHeight</c> units high.</summary>
public class UIRoot : MonoBehaviour
{
    [HideInInspector][SerializeField] int mHeight = 720;

    public int activeHeight { get { return mHeight; } }
}
