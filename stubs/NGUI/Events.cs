// Stand-in for the NGUI Unity plug-in: events (EventDelegate, UICamera with the Simulate* entries the
// start program uses instead of touches, UIEventListener) and controls (UIButton, UIToggle, UIPopupList).
// A drag from a screen point is ray-cast onto the colliders of the UI roots.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback, either a delegate or a method named on a target (as wired in the inspector).</summary>
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;

    private Callback callback;

    public EventDelegate() { }

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
        }
        else if (target != null && !string.IsNullOrEmpty(methodName))
        {
            MethodInfo method = target.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(target, null);
            }
            else
            {
                Debug.LogError("EventDelegate: no method " + methodName + " on " + target.GetType().Name);
            }
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback call)
    {
        return Add(list, new EventDelegate(call));
    }

    public static EventDelegate Add(List<EventDelegate> list, EventDelegate del)
    {
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate del in list.ToArray())
        {
            if (del != null)
            {
                del.Execute();
            }
        }
    }
}

/// <summary>
/// NGUI's event camera. Touches are not ray-cast onto widgets here; the start program delivers
/// press, drag and click events to a named object through the Simulate* entries, as NGUI would,
/// and a drag from a screen point to the collider under that point.
/// </summary>
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
    }

    private static readonly List<UICamera> list = new List<UICamera>();

    public static UICamera current;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;
    public static GameObject hoveredObject;

    private void OnEnable() { list.Add(this); }

    private void OnDisable() { list.Remove(this); }

    /// <summary>A tap on go: OnPress(true), OnPress(false), then OnClick.</summary>
    public static void SimulateClick(GameObject go)
    {
        Begin(go, Vector2.zero);
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
        End();
    }

    /// <summary>
    /// A drag that starts on go and moves by delta (UI units): OnPress(true), OnDragStart,
    /// OnDrag(delta), OnDragEnd, OnPress(false). The scroll view above go, if any, follows the drag
    /// and then centres on the nearest child.
    /// </summary>
    private static void SimulateDrag(GameObject go, Vector2 delta)
    {
        Begin(go, delta);
        currentTouch.dragged = go;
        currentTouch.totalDelta = delta;
        Notify(go, "OnPress", true);
        Notify(go, "OnDragStart", null);
        Notify(go, "OnDrag", delta);
        UIScrollView scrollView = UIScrollView.Find(go.transform);
        if (scrollView != null)
        {
            scrollView.Drag(delta);
        }
        Notify(go, "OnDragEnd", null);
        Notify(go, "OnPress", false);
        if (scrollView != null)
        {
            scrollView.Release();
        }
        End();
    }

    /// <summary>
    /// A drag on the screen from one point to another: if an NGUI collider lies under the start
    /// point, SimulateDrag on its object by the move in its UI root's units.
    /// </summary>
    public static void SimulateDrag(Vector2 from, Vector2 to)
    {
        GameObject go = null;
        float units = 0f, nearest = float.MaxValue;
        foreach (UIRoot root in Object.FindObjectsOfType<UIRoot>())
        {
            // The root's camera shows activeHeight units over the screen's height, centred on the root.
            float scale = (float)root.activeHeight / Screen.height;
            Transform t = root.transform;
            Vector3 origin = t.TransformPoint(new Vector3((from.x - Screen.width * 0.5f) * scale, (from.y - Screen.height * 0.5f) * scale, -root.activeHeight));
            foreach (Collider c in root.GetComponentsInChildren<Collider>())
            {
                if (c.enabled && c.Intersect(origin, t.rotation * Vector3.forward, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    go = c.gameObject;
                    units = scale;
                }
            }
        }
        if (go != null)
        {
            SimulateDrag(go, (to - from) * units);
        }
    }

    private static void Begin(GameObject go, Vector2 delta)
    {
        current = list.Count > 0 ? list[0] : null;
        currentTouchID = -1;
        currentTouch = new MouseOrTouch { current = go, pressed = go, delta = delta };
        hoveredObject = go;
    }

    private static void End()
    {
        currentTouch = null;
        current = null;
    }

    private static void Notify(GameObject go, string message, object arg)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/// <summary>Delegates for the NGUI events an object receives.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    private void OnClick() { if (onClick != null) onClick(gameObject); }

    private void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    private void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

/// <summary>A button: tints its target widget while pressed and runs onClick when clicked.</summary>
public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public GameObject tweenTarget;
    public Color pressed = new Color(0.72f, 0.72f, 0.72f, 1f);
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private bool hasDefault;
    private Color mDefault = Color.white;

    public Color defaultColor
    {
        get
        {
            UIWidget widget = TargetWidget();
            return hasDefault || widget == null ? mDefault : widget.color;
        }
        set
        {
            hasDefault = true;
            mDefault = value;
            Tint(value);
        }
    }

    private UIWidget TargetWidget()
    {
        return (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UIWidget>();
    }

    private void Tint(Color c)
    {
        UIWidget widget = TargetWidget();
        if (widget != null)
        {
            widget.color = c;
        }
    }

    private void OnPress(bool isPressed)
    {
        if (enabled)
        {
            Color normal = defaultColor;
            hasDefault = true;
            mDefault = normal;
            Tint(isPressed ? pressed : normal);
        }
    }

    private void OnClick()
    {
        if (enabled && current == null)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}

/// <summary>A checkbox or, with a group, a radio button; activeSprite shows the state.</summary>
public class UIToggle : MonoBehaviour
{
    private static readonly List<UIToggle> list = new List<UIToggle>();

    public static UIToggle current;

    public int group;
    public UIWidget activeSprite;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool started;
    private bool mValue;

    public bool value
    {
        get { return started ? mValue : startsActive; }
        set
        {
            if (!started)
            {
                startsActive = value;
            }
            else
            {
                Set(value, true);
            }
        }
    }

    private void OnEnable() { list.Add(this); }

    private void OnDisable() { list.Remove(this); }

    private void Start()
    {
        if (!started)
        {
            started = true;
            Set(startsActive, false);
        }
    }

    private void OnClick()
    {
        if (enabled && (group == 0 || !value || optionCanBeNone))
        {
            value = !value;
        }
    }

    private void Set(bool state, bool notify)
    {
        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
            {
                if (other == this || other == null || other.group != group)
                {
                    continue;
                }
                if (!other.started)
                {
                    other.startsActive = false;
                }
                else if (other.mValue)
                {
                    other.Set(false, true);
                }
            }
        }
        bool changed = mValue != state;
        mValue = state;
        if (activeSprite != null)
        {
            activeSprite.alpha = state ? 1f : 0f;
        }
        if (changed && notify)
        {
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

/// <summary>A drop-down list; setting value to a new item runs onChange.</summary>
public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mValue;

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue != value)
            {
                mValue = value;
                UIPopupList previous = current;
                current = this;
                EventDelegate.Execute(onChange);
                current = previous;
            }
        }
    }
}
