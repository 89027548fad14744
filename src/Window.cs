/*
 * Base of every UI window. A window is a plain object reached through Instance; Open instantiates
 * its PrefabName from Resources under the UI root, binds the public fields of its AUi models to
 * the prefab's widgets by their NGuiPathAttrib paths (with click and tab handlers found by name on
 * the window), then runs OnBindUi, OnBindUiFinish, OnOpen and OnAsyncOpen, and registers the
 * window in WindowList. Coroutines run on a WindowHelper component on the window's object, so they
 * end with it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public enum WindowDir
{
    Left,
    Right
}

/// <summary>
/// Empty on purpose: Window is a plain object, so Open adds this component to the window's object
/// to have a MonoBehaviour that can run its coroutines.
/// </summary>
public class WindowHelper : MonoBehaviour
{
}

/// <summary>
/// T is the concrete window class itself, so Instance hands back that type; one object per concrete
/// class is created on first use and kept after Close, so field values survive a reopen.
/// </summary>
public abstract class Window<T> where T : Window<T>, new()
{
    private static T _instance;

    public static T Instance
    {
        get { return _instance ?? (_instance = new T()); }
    }

    /// <summary>
    /// Unlike Instance, this never creates the object, and it is true only between Open and Close.
    /// </summary>
    public static bool Exist
    {
        get { return _instance != null && _instance.WndObject != null; }
    }

    public abstract class AUiClass
    {
    }

    /// <summary>
    /// Used both as the Resources path of the prefab and as the key in WindowList, so two window
    /// classes with the same PrefabName share one entry.
    /// </summary>
    public abstract string PrefabName { get; }

    /// <summary>
    /// Must be filled by the constructor or by OnBindUi at the latest, since BindUi runs right
    /// after OnBindUi; null entries are skipped.
    /// </summary>
    protected AUiClass[] AUi;

    public GameObject WndObject { get; private set; }

    public WindowHelper WindowHelper { get; private set; }

    public WindowDir Dir { get; set; }

    /// <summary>
    /// Only valid while open: WndObject is null after Close, so this throws NullReferenceException
    /// then.
    /// </summary>
    protected Transform transform
    {
        get { return WndObject.transform; }
    }

    public void Open(Action onOpened = null)
    {
        // Opening an open window only runs the callback; OnOpen and the binding are not repeated.
        if (WndObject != null)
        {
            if (onOpened != null) onOpened();
            return;
        }

        var prefab = Resources.Load<GameObject>(PrefabName);
        if (prefab == null)
        {
            Debug.LogErrorFormat("window prefab {0} not found", PrefabName);
            return;
        }

        var root = Object.FindObjectOfType<UIRoot>();
        WndObject = NGUITools.AddChild(root != null ? root.gameObject : null, prefab);
        WindowHelper = WndObject.AddComponent<WindowHelper>();
        // Order matters: OnBindUi can still set AUi, and OnBindUiFinish sees every bound field
        // filled, or null where the path was missing.
        OnBindUi();
        BindUi();
        OnBindUiFinish();
        // Registered before OnOpen so OnOpen already finds the window listed; the indexer replaces
        // an entry with the same key instead of throwing.
        WindowList.ActiveWindowList[PrefabName] = this;
        WindowList.ActiveWindowTypeList[PrefabName] = GetType();
        OnOpen();
        if (onOpened != null) onOpened();
        var asyncOpen = OnAsyncOpen();
        // OnOpen or onOpened may already have closed the window, which clears WindowHelper, so the
        // async part is then not started; otherwise it runs up to its first yield at once.
        if (asyncOpen != null && WindowHelper != null) WindowHelper.StartCoroutine(asyncOpen.GetEnumerator());
    }

    /// <summary>Shows a window kept open but hidden, or opens it.</summary>
    public void Show()
    {
        if (WndObject == null) Open();
        else WndObject.SetActive(true);
    }

    /// <summary>
    /// The object is deactivated and WndObject cleared at once, so Exist turns false immediately
    /// and Open can build a fresh copy while the old one waits time seconds to be destroyed.
    /// </summary>
    public void Close(float time = 0f)
    {
        if (WndObject == null) return;
        OnClose();
        WindowList.ActiveWindowList.Remove(PrefabName);
        WindowList.ActiveWindowTypeList.Remove(PrefabName);
        Release(time);
    }

    /// <summary>Closes at once; WindowList.CloseOther calls it while it walks its lists, so they are left alone.</summary>
    public void CloseImmediate()
    {
        if (WndObject == null) return;
        OnClose();
        Release(0);
    }

    void Release(float time)
    {
        var obj = WndObject;
        WndObject = null;
        WindowHelper = null;
        if (obj == null) return;
        obj.SetActive(false);
        Object.Destroy(obj, time);
    }

    protected virtual void OnBindUi()
    {
    }

    protected virtual void OnBindUiFinish()
    {
    }

    protected virtual void OnOpen()
    {
    }

    protected virtual void OnClose()
    {
    }

    protected virtual IEnumerable OnAsyncOpen()
    {
        yield break;
    }

    /// <summary>
    /// Example: root path Panel, field path Btn{0}, MutiFormatStart 1 and MutiFormatEnd 3 give an
    /// array of 3 found at Panel/Btn1, Panel/Btn2 and Panel/Btn3; an end below the start gives an
    /// empty array.
    /// </summary>
    private void BindUi()
    {
        if (AUi == null) return;
        foreach (var model in AUi.Where(m => m != null))
        {
            var rootAttrib = (NGuiPathRootAttrib)Attribute.GetCustomAttribute(model.GetType(), typeof(NGuiPathRootAttrib));
            foreach (var field in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var attrib = (NGuiPathAttrib)Attribute.GetCustomAttribute(field, typeof(NGuiPathAttrib));
                if (attrib == null) continue;
                var path = rootAttrib != null && !string.IsNullOrEmpty(rootAttrib.Path) ? rootAttrib.Path + "/" + attrib.Path : attrib.Path;
                object[] elements;
                if (field.FieldType.IsArray)
                {
                    var elementType = field.FieldType.GetElementType();
                    var array = Array.CreateInstance(elementType, Math.Max(0, attrib.MutiFormatEnd - attrib.MutiFormatStart + 1));
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(FindElement(string.Format(path, attrib.MutiFormatStart + i), elementType), i);
                    field.SetValue(model, array);
                    elements = array.Cast<object>().ToArray();
                }
                else
                {
                    var element = FindElement(path, field.FieldType);
                    field.SetValue(model, element);
                    elements = new[] { element };
                }
                foreach (var element in elements.Where(e => e != null)) BindEvent(attrib, element);
            }
        }
    }

    private object FindElement(string path, Type type)
    {
        var tf = WndObject.transform.Find(path);
        if (tf == null)
        {
            Debug.LogWarningFormat("{0}: no {1}", PrefabName, path);
            return null;
        }
        if (type == typeof(GameObject)) return tf.gameObject;
        var component = tf.GetComponent(type);
        // Unity's overloaded != treats a missing component as null even when GetComponent returns
        // a placeholder object, so this hands back a real null for the plain object checks in
        // BindUi.
        return component != null ? component : null;
    }

    /// <summary>
    /// The handler is looked up by name on the concrete window, public or not, with the exact
    /// parameters the event needs; when none matches, GetMethod gives null and CreateDelegate
    /// throws, ending Open partway.
    /// </summary>
    private void BindEvent(NGuiPathAttrib attrib, object element)
    {
        if (string.IsNullOrEmpty(attrib.EventCallBack)) return;
        var go = element as GameObject ?? ((Component)element).gameObject;
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        switch (attrib.ElementType)
        {
            case NGuiPathAttrib.EnumElementType.EventElementOnClick:
                // Click and press handlers are assigned, replacing any earlier one on that object,
                // while the tab handler below is added alongside existing ones.
                UIEventListener.Get(go).onClick = (UIEventListener.VoidDelegate)Delegate.CreateDelegate(typeof(UIEventListener.VoidDelegate), this, GetType().GetMethod(attrib.EventCallBack, flags, null, new[] { typeof(GameObject) }, null));
                break;
            case NGuiPathAttrib.EnumElementType.EventElementOnPress:
                UIEventListener.Get(go).onPress = (UIEventListener.BoolDelegate)Delegate.CreateDelegate(typeof(UIEventListener.BoolDelegate), this, GetType().GetMethod(attrib.EventCallBack, flags, null, new[] { typeof(GameObject), typeof(bool) }, null));
                break;
            case NGuiPathAttrib.EnumElementType.EventTabChange:
                EventDelegate.Add(go.GetComponent<UIToggle>().onChange, (EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), this, GetType().GetMethod(attrib.EventCallBack, flags, null, Type.EmptyTypes, null)));
                break;
        }
    }

    public void HttpGet(RequestState rs, bool checkCache = true)
    {
        HttpNetClient.Instance.HttpGet(rs, checkCache);
    }

    public void HttpPost(RequestState rs)
    {
        HttpNetClient.Instance.HttpPost(rs);
    }

    protected C FindComponent<C>(string path) where C : Component
    {
        return Assets.Scripts.Global.FindComponent<C>(WndObject, path);
    }

    protected Coroutine StartCoroutine(IEnumerator routine)
    {
        // While the window is closed the routine runs on MainScript instead, so it is not stopped
        // by any window's destruction.
        return WindowHelper != null ? WindowHelper.StartCoroutine(routine) : MainScript.Instance.StartCoroutine(routine);
    }

    protected static void Destroy(Object obj, float t = 0)
    {
        Object.Destroy(obj, t);
    }

    protected static void DestroyImmediate(Object obj)
    {
        Object.DestroyImmediate(obj);
    }

    protected static TObj Instantiate<TObj>(TObj original) where TObj : Object
    {
        return Object.Instantiate(original);
    }
}
