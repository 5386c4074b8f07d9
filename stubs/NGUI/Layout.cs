// Replaces NGUI's layout (UIGrid, UITable, UIScrollView, UIDragScrollView, UICenterOnChild, UIWrapContent, SpringPanel): children are placed, panels moved, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its active children out in cells, in sibling order, from the top-left cell: along x
/// (Horizontal) or down (Vertical), <c>maxPerLine</c> to a line (0: one line); the pivot places
/// the whole block around the grid's origin. Lays out at Start and on the Update after
/// repositionNow, then runs onReposition.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public OnReposition onReposition;

    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    void Start()
    {
        Reposition();
        enabled = false;
    }

    void Update()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    public void Reposition()
    {
        mReposition = false;
        List<Transform> list = UITable.ActiveChildren(transform);
        int x = 0, y = 0, lastX = 0, lastY = 0;
        foreach (Transform t in list)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            lastX = Mathf.Max(lastX, x);
            lastY = Mathf.Max(lastY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        if (pivot != UIWidget.Pivot.TopLeft)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            bool across = arrangement == Arrangement.Horizontal;
            float fx = (across ? lastX : lastY) * cellWidth, fy = (across ? lastY : lastX) * cellHeight;
            Vector3 shift = new Vector3(-fx * po.x, fy * (1f - po.y), 0f);
            foreach (Transform t in list) t.localPosition += shift;
        }
        if (onReposition != null) onReposition();
    }
}

/// <summary>
/// Lays its active children out in sibling order, <c>columns</c> to a row (0: one row), each
/// cell as large as the widgets under that child, with <c>padding</c> around each. Lays out at
/// Start and on the Update after repositionNow, then runs onReposition.
/// </summary>
public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public int columns = 1;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;

    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    internal static List<Transform> ActiveChildren(Transform parent)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public List<Transform> GetChildList()
    {
        return ActiveChildren(transform);
    }

    void Start()
    {
        Reposition();
        enabled = false;
    }

    void Update()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    public void Reposition()
    {
        mReposition = false;
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
        Bounds[] bounds = new Bounds[list.Count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
        }
        float x = 0f, y = 0f;
        for (int i = 0; i < list.Count; i++)
        {
            int c = i % cols;
            if (c == 0 && i > 0) { x = 0f; y -= rowHeight[i / cols - 1] + padding.y * 2f; }
            Bounds b = bounds[i];
            list[i].localPosition = new Vector3(x + padding.x - b.min.x, y - padding.y - b.max.y, list[i].localPosition.z);
            x += colWidth[c] + padding.x * 2f;
        }
        if (onReposition != null) onReposition();
    }
}

/// <summary>
/// Moves the content of its panel: moving the scroll view by d moves the panel's clip offset by
/// -d, so the clipped region stays on screen and shows another part of the content. The drag
/// amount (0 to 1 on each axis) is where the region lies between the content's top-left and its
/// bottom-right; content smaller than the region stays at its top-left. The scroll bars show
/// the drag amount and move the content when set. Presses and drags come from UIDragScrollView.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;

    UIPanel mPanel;
    bool mPressed, mDragStarted, mIgnoreCallbacks;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }

    public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

    void Start()
    {
        if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
        if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
    }

    void OnScrollBar()
    {
        if (mIgnoreCallbacks) return;
        SetDragAmount(horizontalScrollBar != null ? horizontalScrollBar.value : 0f,
            verticalScrollBar != null ? verticalScrollBar.value : 0f, false);
    }

    // where the region's centre lies at drag amount 0 (start) and 1 (end), and where it is now
    void Extents(out Vector2 start, out Vector2 end, out Vector2 center)
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
        Vector4 clip = panel.clipRegion;
        Vector2 offset = panel.clipOffset;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        start = new Vector2(b.min.x + hx, b.max.y - hy);
        end = new Vector2(Mathf.Max(start.x, b.max.x - hx), Mathf.Min(start.y, b.min.y + hy));
        center = new Vector2(clip.x + offset.x, clip.y + offset.y);
    }

    static float Amount(float start, float end, float value)
    {
        return start == end ? 0f : (value - start) / (end - start);
    }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        Vector2 start, end, center;
        Extents(out start, out end, out center);
        Vector3 d = Vector3.zero;
        if (canMoveHorizontally) d.x = start.x + (end.x - start.x) * x - center.x;
        if (canMoveVertically) d.y = start.y + (end.y - start.y) * y - center.y;
        MoveRelative(-d);
        if (updateScrollbars) UpdateScrollbars();
    }

    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, true);
    }

    /// <summary>Brings the scroll bars to the present drag amount.</summary>
    public void UpdatePosition()
    {
        UpdateScrollbars();
    }

    void UpdateScrollbars()
    {
        Vector2 start, end, center;
        Extents(out start, out end, out center);
        mIgnoreCallbacks = true;
        if (horizontalScrollBar != null) horizontalScrollBar.value = Amount(start.x, end.x, center.x);
        if (verticalScrollBar != null) verticalScrollBar.value = Amount(start.y, end.y, center.y);
        mIgnoreCallbacks = false;
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        Vector2 offset = panel.clipOffset;
        offset.x -= relative.x;
        offset.y -= relative.y;
        panel.clipOffset = offset;
        UpdateScrollbars();
    }

    public void DisableSpring()
    {
        foreach (SpringPanel sp in GetComponents<SpringPanel>()) sp.enabled = false;
    }

    /// <summary>A release after a drag runs onDragFinished, brings the content back within its extents, then runs onStoppedMoving.</summary>
    public void Press(bool pressed)
    {
        if (!enabled) return;
        if (pressed)
        {
            DisableSpring();
            mPressed = true;
            mDragStarted = false;
            return;
        }
        if (!mPressed) return;
        mPressed = false;
        if (mDragStarted && onDragFinished != null) onDragFinished();
        Vector2 start, end, center;
        Extents(out start, out end, out center);
        SetDragAmount(Mathf.Clamp01(Amount(start.x, end.x, center.x)), Mathf.Clamp01(Amount(start.y, end.y, center.y)), true);
        if (onStoppedMoving != null) onStoppedMoving();
    }

    internal void Drag(Vector2 delta)
    {
        if (!enabled || !mPressed) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        MoveRelative(new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f));
    }
}

/// <summary>Hands the presses and drags of its object to the scroll view (the nearest one above it unless set).</summary>
public class UIDragScrollView : MonoBehaviour
{
    [HideInInspector] public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindOwn<UIScrollView>(transform);
    }

    void OnPress(bool pressed)
    {
        if (enabled && scrollView != null) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && scrollView != null) scrollView.Drag(delta);
    }
}

/// <summary>
/// Centres its scroll view's panel on one of its children: on the nearest one at Start and when
/// enabled again, or on the one CenterOn names. onCenter runs at once with that child, onFinished
/// when the panel has arrived.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    public SpringPanel.OnFinished onFinished;

    bool mStarted;
    GameObject mCenteredObject;

    /// <summary>The child it centred on last.</summary>
    public GameObject centeredObject { get { return mCenteredObject; } }

    void Start()
    {
        mStarted = true;
        Recenter();
    }

    void OnEnable()
    {
        if (mStarted) Recenter();
    }

    void Recenter()
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        UIPanel panel = sv != null ? sv.panel : null;
        if (panel == null) return;
        Vector3[] c = panel.worldCorners;
        Vector3 center = (c[0] + c[2]) * 0.5f;
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - center).sqrMagnitude;
            if (d < min) { min = d; closest = t; }
        }
        CenterOn(closest);
    }

    public void CenterOn(Transform target)
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        UIPanel panel = sv != null ? sv.panel : null;
        if (panel == null || target == null) return;
        Vector3[] c = panel.worldCorners;
        Transform pt = panel.transform;
        Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint((c[0] + c[2]) * 0.5f);
        if (!sv.canMoveHorizontally) offset.x = 0f;
        if (!sv.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        mCenteredObject = target.gameObject;
        SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}

/// <summary>
/// Keeps a few rows for a long list: at Start its children are put in a line <c>itemSize</c>
/// apart (down, or along x under a horizontal scroll view) and each is handed to
/// onInitializeItem; then, while enabled, a row that leaves the panel's region by more than half
/// the line's length moves to the other end of the line and is handed over again with its new
/// index (position / itemSize, so rows below the start have negative indices).
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public OnInitializeItem onInitializeItem;

    bool mHorizontal;

    void Start()
    {
        UIScrollView sv = NGUITools.FindOwn<UIScrollView>(transform);
        mHorizontal = sv != null && sv.movement == UIScrollView.Movement.Horizontal;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
    }

    void Update()
    {
        UIPanel panel = NGUITools.FindOwn<UIPanel>(transform);
        int count = transform.childCount;
        if (panel == null || count == 0) return;
        Vector3[] c = panel.worldCorners;
        Vector3 center = transform.InverseTransformPoint((c[0] + c[2]) * 0.5f);
        float extents = itemSize * count * 0.5f;
        for (int i = 0; i < count; i++)
        {
            Transform t = transform.GetChild(i);
            Vector3 pos = t.localPosition;
            float dist = mHorizontal ? pos.x - center.x : pos.y - center.y;
            float move = dist < -extents ? extents * 2f : dist > extents ? -extents * 2f : 0f;
            if (move == 0f) continue;
            if (mHorizontal) pos.x += move; else pos.y += move;
            t.localPosition = pos;
            UpdateItem(t, i);
        }
    }

    void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null) return;
        float along = mHorizontal ? item.localPosition.x : item.localPosition.y;
        onInitializeItem(item.gameObject, index, Mathf.RoundToInt(along / itemSize));
    }
}

/// <summary>
/// Springs its panel's object to <c>target</c> (local position), keeping the clipped region on
/// screen; once there it stops and runs onFinished.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * RealTime.deltaTime));
        bool arrived = (after - target).sqrMagnitude < 0.01f;
        if (arrived) after = target;
        t.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector2 offset = panel.clipOffset;
            offset.x -= after.x - before.x;
            offset.y -= after.y - before.y;
            panel.clipOffset = offset;
        }
        if (!arrived) return;
        enabled = false;
        if (onFinished != null) onFinished();
    }

    internal static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
