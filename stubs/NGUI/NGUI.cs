// Stand-in for the NGUI widget library: the widgets and helpers that the program calls, with no
// drawing. A click sends OnClick to the object's components, as NGUI's UICamera does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToList()) d.callback?.Invoke();
    }

    /// <summary>Runs the list with the widget's static current set to the sender, as NGUI's widgets do.</summary>
    internal static void Execute<T>(List<EventDelegate> list, ref T current, T sender)
    {
        var before = current;
        current = sender;
        Execute(list);
        current = before;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go) { return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>(); }

    void OnClick() { onClick?.Invoke(gameObject); }
    void OnPress(bool pressed) { onPress?.Invoke(gameObject, pressed); }
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public Color effectColor = Color.black;
    [SerializeField] string mText = "";
    public string text { get { return mText; } set { mText = value; } }
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
    public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);

    /// <summary>Sizes the widget to its texture.</summary>
    public void MakePixelPerfect()
    {
        if (mainTexture == null) return;
        width = mainTexture.width;
        height = mainTexture.height;
    }
}

public class UIPanel : MonoBehaviour
{
    public float alpha { get; set; } = 1;
    public int depth { get; set; }
    public float width { get { return Screen.width; } }
    public float height { get { return Screen.height; } }
    public Vector2 GetWindowSize() { return new Vector2(Screen.width, Screen.height); }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
    public float GetPixelSizeAdjustment(int height) { return (float)manualHeight / height; }
}

public class UIInput : MonoBehaviour
{
    public static UIInput current;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public bool isSelected { get; set; }
    string text = "";

    public string value
    {
        get { return text; }
        set
        {
            if (text == value) return;
            text = value ?? "";
            var label = GetComponentInChildren<UILabel>();
            if (label != null) label.text = text;
            EventDelegate.Execute(onChange, ref current, this);
        }
    }

    /// <summary>As pressing return in the field.</summary>
    public void Submit() { EventDelegate.Execute(onSubmit, ref current, this); }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    static readonly List<UIToggle> list = new List<UIToggle>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    /// <summary>Toggles of one group other than 0 are one-of-many, as in NGUI.</summary>
    public int group;
    bool state, started;

    /// <summary>As in NGUI, a value set before Start is kept and announced when the toggle starts;
    /// a toggle of a group is turned off only by another of its group turning on.</summary>
    public bool value
    {
        get { return state; }
        set { if (group == 0 || value || !started) Set(value); }
    }

    void Set(bool on)
    {
        if (state == on) return;
        if (on && started && group != 0)
            foreach (var other in list.ToList()) if (other != this && other.group == group) other.Set(false);
        state = on;
        if (started) EventDelegate.Execute(onChange, ref current, this);
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        started = true;
        if (state) { state = false; Set(true); }
    }

    void OnClick() { value = !value; }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    bool enabledState = true;

    /// <summary>A disabled button takes no clicks: its collider is switched off, as NGUI does.</summary>
    public bool isEnabled
    {
        get { return enabledState; }
        set
        {
            enabledState = value;
            var c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
        }
    }
    void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string selection;

    public string value
    {
        get { return selection; }
        set
        {
            if (selection == value) return;
            selection = value;
            EventDelegate.Execute(onChange, ref current, this);
        }
    }

    public object data { get { var i = items.IndexOf(selection); return i >= 0 ? itemData[i] : null; } }

    public void AddItem(string text) { AddItem(text, null); }
    public void AddItem(string text, object data) { items.Add(text); itemData.Add(data); }
    public void Clear() { items.Clear(); itemData.Clear(); }
}

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float current;

    public float value
    {
        get { return current; }
        set
        {
            // Values are stored as given here, with no clamping. NGUI's slider value is clamped to
            // the range 0 to 1, and UIProgressBar.current is set to the slider while onChange
            // runs.
            if (current == value) return;
            current = value;
            EventDelegate.Execute(onChange);
        }
    }
}

/// <summary>NGUI's base of UIGrid and UITable: lays out the active children when asked, or on the next frame.</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
    public bool repositionNow;

    protected IEnumerable<Transform> ActiveChildren { get { return transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList(); } }

    public abstract void Reposition();

    void Update() { if (repositionNow) Reposition(); }
}

public class UIGrid : UIWidgetContainer
{
    public float cellWidth = 200, cellHeight = 200;
    public int maxPerLine;

    public Transform GetChild(int index) { return transform.GetChild(index); }

    /// <summary>Lays the active children out in cells, in order.</summary>
    public override void Reposition()
    {
        int i = 0;
        foreach (var t in ActiveChildren)
        {
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0);
            i++;
        }
        repositionNow = false;
    }
}

public class UITable : UIWidgetContainer
{
    /// <summary>Stacks the active children one under another, in order.</summary>
    public override void Reposition()
    {
        float y = 0;
        foreach (var t in ActiveChildren)
        {
            t.localPosition = new Vector3(0, y, 0);
            var w = t.GetComponent<UIWidget>();
            y -= w != null ? w.height : 100;
        }
        repositionNow = false;
    }
}

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();
    public OnDragNotification onDragFinished;
    /// <summary>
    /// The body is empty in this stub. NGUI's ResetPosition moves the scroll view's content back to
    /// its starting place within the panel's clip area.
    /// </summary>
    public void ResetPosition() { }
    /// <summary>
    /// This stub shifts each child instead. NGUI's MoveRelative moves the scroll view's own
    /// transform and moves the panel's clip offset by the opposite amount, so the visible area
    /// follows the content.
    /// </summary>
    public void MoveRelative(Vector3 relative) { foreach (Transform c in transform) c.localPosition += relative; }
}

public class UIDragScrollView : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback();
    public OnCenterCallback onFinished;
    public GameObject centeredObject { get; private set; }
    /// <summary>
    /// This picks the first child. NGUI's Recenter picks the child nearest to the panel's centre.
    /// </summary>
    public void Recenter() { CenterOn(transform.childCount > 0 ? transform.GetChild(0) : null); }
    /// <summary>
    /// Here the centred object is set and onFinished runs at once. NGUI's CenterOn springs the
    /// panel toward the target and calls onFinished only when the spring stops.
    /// </summary>
    public void CenterOn(Transform target)
    {
        centeredObject = target == null ? null : target.gameObject;
        if (onFinished != null) onFinished();
    }
}

public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public static VoidDelegate onDragStart, onDragEnd;
    public static VectorDelegate onDrag;
    /// <summary>
    /// This always gives false in this stub, whereas NGUI's UICamera.isOverUI is true while the
    /// pointer or touch is over an object that takes NGUI events.
    /// </summary>
    public static bool isOverUI { get { return false; } }
    /// <summary>
    /// Here this is Camera.main, whereas NGUI's UICamera.mainCamera is the camera of the UICamera
    /// that handles events.
    /// </summary>
    public static Camera mainCamera { get { return Camera.main; } }

    public class MouseOrTouch
    {
        public Vector2 pos;
    }

    /// <summary>
    /// Here this is one fixed touch at the screen's centre, set when the class loads. NGUI's
    /// UICamera.currentTouch is the touch being handled at that moment and is set only while events
    /// are dispatched.
    /// </summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch { pos = new Vector2(Screen.width / 2f, Screen.height / 2f) };
}

public class TweenPosition : MonoBehaviour
{
    Vector3 from, to;
    float duration, start;

    /// <summary>Moves the object's local position to pos over duration seconds.</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var t = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        t.from = go.transform.localPosition; t.to = pos; t.duration = duration; t.start = Time.time; t.enabled = true;
        if (duration <= 0) go.transform.localPosition = pos;
        return t;
    }

    void Update()
    {
        var k = duration <= 0 ? 1 : Mathf.Clamp01((Time.time - start) / duration);
        transform.localPosition = Vector3.Lerp(from, to, k);
        if (k >= 1) enabled = false;
    }
}

public static class NGUITools
{
    /// <summary>
    /// Unlike NGUI's AddChild, this does not give the new object its parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent)
    {
        var go = new GameObject("GameObject");
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        var go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = UnityEngine.Object.Instantiate(prefab);
        go.name = prefab.name;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static void DestroyChildren(this Transform t)
    {
        foreach (Transform c in t) UnityEngine.Object.Destroy(c.gameObject);
    }

    /// <summary>
    /// This stub adds a plain Collider with no size. NGUI adds a BoxCollider fitted to the widget's
    /// bounds.
    /// </summary>
    public static void AddWidgetCollider(GameObject go) { go.AddMissingComponent<Collider>(); }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        var sprite = AddChild(go).AddComponent<UISprite>();
        sprite.atlas = atlas; sprite.spriteName = spriteName;
        return sprite;
    }
}
