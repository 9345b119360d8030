// Stand-in for the NGUI Unity plug-in: layout (UIGrid, UIScrollView, UICenterOnChild) and NGUITools.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays out its (active) children in cells, row by row or column by column.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;

    private void Start()
    {
        Reposition();
    }

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (hideInactive && !child.gameObject.activeSelf)
            {
                continue;
            }
            int along = maxPerLine > 0 ? index % maxPerLine : index;
            int line = maxPerLine > 0 ? index / maxPerLine : 0;
            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * along, 0f - cellHeight * line, z)
                : new Vector3(cellWidth * line, 0f - cellHeight * along, z);
            index++;
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}

/// <summary>
/// A scrolled area: its object moves with drags (along its movement axes, while enabled) and returns
/// to where it started on ResetPosition. Its starting world position is the centre of the view.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted
    }

    public Movement movement = Movement.Horizontal;

    private bool anchored;
    private Vector3 startLocal;
    private Vector3 centre;

    public Vector3 viewCentre
    {
        get { Anchor(); return centre; }
    }

    private void Awake()
    {
        Anchor();
    }

    private void Anchor()
    {
        if (!anchored)
        {
            anchored = true;
            startLocal = transform.localPosition;
            centre = transform.position;
        }
    }

    public void ResetPosition()
    {
        Anchor();
        transform.localPosition = startLocal;
    }

    /// <summary>Moves the content by a local offset, keeping only the movement axes.</summary>
    public void MoveRelative(Vector3 offset)
    {
        Anchor();
        transform.localPosition = transform.localPosition + Constrain(offset);
    }

    /// <summary>Moves the content so that the given world point comes to the view's centre.</summary>
    internal void CentreOn(Vector3 worldPoint)
    {
        Anchor();
        transform.position = transform.position + Constrain(centre - worldPoint);
    }

    private Vector3 Constrain(Vector3 offset)
    {
        if (movement == Movement.Horizontal)
        {
            offset.y = 0f;
        }
        else if (movement == Movement.Vertical)
        {
            offset.x = 0f;
        }
        offset.z = 0f;
        return offset;
    }

    internal void Drag(Vector2 delta)
    {
        if (enabled)
        {
            MoveRelative(delta);
        }
    }

    internal void Release()
    {
        if (enabled)
        {
            UICenterOnChild center = GetComponentInChildren<UICenterOnChild>();
            if (center != null)
            {
                center.Recenter();
            }
        }
    }

    internal static UIScrollView Find(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIScrollView view = t.GetComponent<UIScrollView>();
            if (view != null)
            {
                return view;
            }
        }
        return null;
    }
}

/// <summary>Moves the scroll view above it so that one of its children sits at the view's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;

    public GameObject centeredObject { get; private set; }

    public void CenterOn(Transform target)
    {
        UIScrollView view = UIScrollView.Find(transform);
        if (view == null || target == null)
        {
            return;
        }
        view.CentreOn(target.position);
        centeredObject = target.gameObject;
        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>Centres on the active child nearest to the view's centre.</summary>
    public void Recenter()
    {
        UIScrollView view = UIScrollView.Find(transform);
        if (view == null)
        {
            return;
        }
        Transform closest = null;
        float best = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            float distance = Vector3.Distance(child.position, view.viewCentre);
            if (child.gameObject.activeSelf && distance < best)
            {
                best = distance;
                closest = child;
            }
        }
        CenterOn(closest);
    }
}

public static class NGUITools
{
    /// <summary>Instantiates prefab under parent with a zero local position and rotation and unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }
}
