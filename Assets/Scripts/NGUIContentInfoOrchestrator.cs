/*
 * Keeps one NGUIContentInfo child per step id, cloning it from the template the first time that id
 * is initialized, and forwards Enable and Disable to the child for that id; ids that were never
 * initialized are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NGUIContentInfoOrchestrator :MonoBehaviour
{
    public GameObject infoTemplate;

    private Dictionary<Guid, NGUIContentInfo> contentInfos = new Dictionary<Guid, NGUIContentInfo>();

    public void Initialize(string description, Guid infoId, bool autoRun)
    {
        if (!contentInfos.ContainsKey(infoId))
        {
            NGUIContentInfo info = NGUITools.AddChild(gameObject,infoTemplate).GetComponent<NGUIContentInfo>();
            contentInfos.Add(infoId, info);
            info.gameObject.SetActive(true);
            info.Initialize(description);
        }
        // Runs whether the entry is new or reused, so calling again with autoRun reopens the info
        // for an existing id.
        if (autoRun)
        {
            Enable(infoId);
        }
    }

    public void Enable(Guid infoId)
    {
        if (contentInfos.ContainsKey(infoId))
        {
            contentInfos[infoId].Enable();
        }
    }

    public void Disable(Guid infoId)
    {
        if (contentInfos.ContainsKey(infoId))
        {
            contentInfos[infoId].Disable();
        }
    }
}
