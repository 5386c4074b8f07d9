// Replaces NGUI's events and controls (UIEventListener, EventDelegate, UICamera, UIButton, UIButtonScale, UIToggle, UIInput, UIPopupList, UIProgressBar, UISlider, UIScrollBar): they answer the engine's messages OnClick, OnPress, OnDrag, OnDragOut, OnDragEnd.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A callback kept in a list (a tween's onFinished, a slider's onChange...). A one-shot callback
/// leaves its list once it has run.
/// </summary>
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;
    readonly bool mOneShot;
    // one set in the Inspector (a layout's): the method of that name on target, run with default arguments
    public MonoBehaviour target;
    public string methodName;

    public EventDelegate() { }

    EventDelegate(Callback callback, bool oneShot)
    {
        mCallback = callback;
        mOneShot = oneShot;
    }

    /// <summary>Adds the callback unless the list holds it already.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate d in list)
            if (d.mCallback == callback) return d;
        EventDelegate del = new EventDelegate(callback, oneShot);
        list.Add(del);
        return del;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        return list.RemoveAll(d => d.mCallback == callback) > 0;
    }

    /// <summary>Runs each callback that is still in the list when its turn comes.</summary>
    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (!list.Contains(d)) continue;
            if (d.mOneShot) list.Remove(d);
            if (d.mCallback != null) d.mCallback();
            else if (d.target != null && d.target.GetType().GetMethod(d.methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) is System.Reflection.MethodInfo m)
                m.Invoke(d.target, System.Array.ConvertAll(m.GetParameters(), a => a.ParameterType.IsValueType ? System.Activator.CreateInstance(a.ParameterType) : null));
        }
    }
}

/// <summary>
/// Hands the messages the engine sends to its object over to the delegates the code sets, with
/// that object as argument. A disabled button (UIButton.isEnabled false) gets none, as its
/// collider would take no touch.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    void OnClick()
    {
        if (onClick != null && UIButton.Accepts(gameObject)) onClick(gameObject);
    }

    void OnPress(bool isPressed)
    {
        UICamera.SetPressed(gameObject, isPressed);
        if (onPress != null && UIButton.Accepts(gameObject)) onPress(gameObject, isPressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (onDrag != null && UIButton.Accepts(gameObject)) onDrag(gameObject, delta);
    }

    void OnDragOut(GameObject draggedObject)
    {
        if (onDragOut != null && UIButton.Accepts(gameObject)) onDragOut(gameObject);
    }

    void OnDragEnd()
    {
        if (onDragEnd != null && UIButton.Accepts(gameObject)) onDragEnd(gameObject);
    }
}

/// <summary>
/// The UI's camera and the state of the touch being handled. No pointer rests over the UI
/// between the host's messages, so isOverUI is false; an object counts as pressed from its
/// OnPress(true) to its OnPress(false).
/// </summary>
public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    public class MouseOrTouch
    {
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public static Camera currentCamera;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition;

    static readonly List<UICamera> cameras = new List<UICamera>();
    static readonly HashSet<GameObject> pressed = new HashSet<GameObject>();

    public static bool isOverUI { get { return false; } }

    /// <summary>The camera of the first enabled UI camera.</summary>
    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera c in cameras)
                if (c != null && c.enabled) return c.GetComponent<Camera>();
            return currentCamera;
        }
    }

    public static bool IsPressed(GameObject go)
    {
        return go != null && pressed.Contains(go);
    }

    internal static void SetPressed(GameObject go, bool isPressed)
    {
        if (isPressed) pressed.Add(go); else pressed.Remove(go);
    }

    void Awake()
    {
        cameras.Add(this);
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    void OnDestroy()
    {
        cameras.Remove(this);
    }
}

/// <summary>A button: when not isEnabled, its object takes no click or press.</summary>
public class UIButton : MonoBehaviour
{
    [HideInInspector][SerializeField] bool mIsEnabled = true;
    [HideInInspector][SerializeField] string mNormalSprite = "";

    public bool isEnabled { get { return mIsEnabled; } set { mIsEnabled = value; } }

    /// <summary>Setting it shows that sprite on the button's own UISprite.</summary>
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    internal static bool Accepts(GameObject go)
    {
        foreach (UIButton b in go.GetComponents<UIButton>())
            if (!b.mIsEnabled) return false;
        return true;
    }
}

/// <summary>Scales its object by <c>pressed</c> while it is pressed.</summary>
public class UIButtonScale : MonoBehaviour
{
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

    bool mStarted;
    Vector3 mScale;

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if (!mStarted) { mStarted = true; mScale = transform.localScale; }
        transform.localScale = isPressed ? Vector3.Scale(mScale, pressed) : mScale;
    }
}

/// <summary>A check box: a click flips its value; a change of value runs onChange.</summary>
public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [HideInInspector][SerializeField] bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value) return;
            mIsActive = value;
            EventDelegate.Execute(onChange);
        }
    }

    void OnClick()
    {
        if (enabled && UIButton.Accepts(gameObject)) value = !value;
    }
}

/// <summary>
/// A text field: its label (the UILabel of its object unless set) shows the value, or, while the
/// value is empty, the text the label held when the input was first used.
/// </summary>
public class UIInput : MonoBehaviour
{
    public string savedAs = "";

    [HideInInspector][SerializeField] string mValue = "";
    [HideInInspector][SerializeField] UILabel mLabel;
    string mDefaultText;

    public UILabel label
    {
        get
        {
            if (mLabel == null) mLabel = GetComponent<UILabel>();
            return mLabel;
        }
        set { mLabel = value; }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            Init();
            mValue = value ?? "";
            if (label != null) label.text = mValue.Length > 0 ? mValue : mDefaultText;
        }
    }

    public string text { get { return value; } set { this.value = value; } }

    void Start()
    {
        Init();
    }

    void Init()
    {
        if (mDefaultText == null) mDefaultText = label != null ? label.text : "";
    }
}

/// <summary>A drop-down list of strings. Nothing is drawn, so opening and closing it change nothing.</summary>
public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();

    [HideInInspector][SerializeField] string mSelected;

    public string value { get { return mSelected; } set { mSelected = value; } }

    public void AddItem(string text)
    {
        items.Add(text);
    }

    public void Clear()
    {
        items.Clear();
    }

    public void Show()
    {
    }

    public void Close()
    {
    }
}

/// <summary>A value from 0 to 1; a change runs onChange.</summary>
public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [HideInInspector][SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
}
