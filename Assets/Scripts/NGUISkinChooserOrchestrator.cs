/*
 * Keeps one NGUISkinChooser per chooser id, cloned from the template and built from its items the
 * first time the id arrives; later calls with that id reuse it and ignore any new items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NGUISkinChooserOrchestrator : MonoBehaviour
{
    public GameObject skinChooserTemplate;

    private Dictionary<Guid, NGUISkinChooser> skinChoosers = new Dictionary<Guid, NGUISkinChooser>();
    
    public void Initialize(List<SkinChooserItem> items, Guid skinChooserId, bool autoRun)
    {
        if (!skinChoosers.ContainsKey(skinChooserId))
        {
            NGUISkinChooser skinChooser = NGUITools.AddChild(gameObject,skinChooserTemplate).GetComponent<NGUISkinChooser>();
            skinChoosers.Add(skinChooserId, skinChooser);
            skinChooser.gameObject.SetActive(true);
            skinChooser.Initialize(items);
        }

        // Opens the chooser whether it was just built or reused; Enable and Disable do nothing for
        // ids that were never initialized.
        if (autoRun)
        {
            Enable(skinChooserId);
        }
    }

    public void Enable(Guid skinChooserId)
    {
        if (skinChoosers.ContainsKey(skinChooserId))
        {
            skinChoosers[skinChooserId].Enable();
        }
    }

    public void Disable(Guid skinChooserId)
    {
        if (skinChoosers.ContainsKey(skinChooserId))
        {
            skinChoosers[skinChooserId].Disable();
        }
    }
}
