/*
 * Drives a sequence of scene objects as a timeline. Initialize finds each model's GameObject by
 * name and attaches a BundleTimelineItemComponent, skipping any that are not found. Activate
 * either resumes paused items or starts playback from lastPlayedItem. PlayItem chains items by
 * transition type and hooks finish and touch events, so each handler starts the next step.
 * TimelineFinished ends the run or, in Loop mode, calls Reset and replays while the object is
 * active.
 */
using System.Collections.Generic;
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class BundleTimelineOrchestrator : LansatoComponentBase
{
    #region Fields

    public BundleTimelineModel timeline;
    public List<BundleTimelineItemComponent> items = new List<BundleTimelineItemComponent>();
    /// <summary>
    /// Index that Activate starts from when nothing is playing; it is updated whenever an item is
    /// played or touched.
    /// </summary>
    public int lastPlayedItem = 0;
    /// <summary>
    /// Chooses between resume and play in Activate, and is cleared when an item finishes.
    /// </summary>
    public bool isPlaying = false;

    #endregion

    #region Initialization

    public void Initialize(BundleTimelineModel timeline)
    {
        this.timeline = timeline;
        items = GetTimelineItems(timeline.TimelineItems);
    }

    #endregion

    #region GameObjects

    private List<BundleTimelineItemComponent> GetTimelineItems(List<BundleTimelineItemModel> items)
    {
        List<BundleTimelineItemComponent> returnItems = new List<BundleTimelineItemComponent>();

        if (items != null && items.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                GameObject itemGO = GetTimelineItemGO(items[i].ObjectName);

                if (itemGO != null)
                {
                    BundleTimelineItemComponent itemComponent = itemGO.AddComponent<BundleTimelineItemComponent>();
                    // The index given is returnItems.Count rather than i, so it matches the
                    // component's position in items even when models are skipped: with models 0,
                    // 1, 2 and 1 missing, the components get 0 and 1. The event handlers use this
                    // index to find the item.
                    itemComponent.Initialize(items[i],returnItems.Count);
                    returnItems.Add(itemComponent);
                }
                else
                {
                    DebugHelper.LogError("Item GameObject not Found " + items[i].ObjectName);
                }
            }
        }
        else
        {
            DebugHelper.LogError("Timeline Orchestrator without Timeline Items");
        }

        return returnItems;
    }

    private GameObject GetTimelineItemGO(string name)
    {
        GameObject itemGO = null;

        // GameObject.Find only returns active objects, so an inactive target counts as not found.
        if (GameObject.Find(name) != null)
        {
            itemGO = GameObject.Find(name);
        }
        else
        {
            DebugHelper.LogError("No Timeline Item GO found");
        }

        return itemGO;
    }

    #endregion

    #region Public Methods

    public void Activate()
    {
        // True after an item has started and not yet finished, so Deactivate's pause is undone
        // with Resume rather than restarting the item.
        if (isPlaying)
        {
            DebugHelper.Log("Resuming");
            ResumeItems();
        }
        else
        {
            DebugHelper.Log("Playing");
            PlayItem(lastPlayedItem);
        }
    }

    public void Deactivate()
    {
        PauseItems();
    }

    #endregion

    #region Item playback

    /// <summary>
    /// Starts the item at index. Each following WithPrevious item is started at once through recursion.
    /// The finish handler goes on the last item before a non-WithPrevious one, or TimelineFinished goes
    /// on the final item. Needs index within items, so an empty list throws here.
    /// </summary>
    private void PlayItem(int index)
    {
        if (items[index].item.TimelineItemTransition == BundleTimelineItemTransitionType.WithPrevious
            || items[index].item.TimelineItemTransition == BundleTimelineItemTransitionType.AfterPrevious)
        {
            items[index].Play();
            lastPlayedItem = index;
            isPlaying = true;
        }
        else if (items[index].item.TimelineItemTransition == BundleTimelineItemTransitionType.OnClick)
        {
            items[index].SetOnTouchReceiver(items[index].item.ClickObjectName);
            items[index].OnTouchReceived += ItemReceivedTouch;
        }
        if (index < items.Count - 1)
        {
            if (ShouldPlayNextItem(index + 1))
            {
                PlayItem(index + 1);
            }
            else
            {
                // The next item is AfterPrevious or OnClick, so it starts only when this item's
                // finish event fires.
                items[index].OnFinishedPlaying += ItemFinishedPlaying;
            }
        }
        else
        {
            items[index].OnFinishedPlaying += TimelineFinished;
        }
    }

    private bool ShouldPlayNextItem(int index)
    {
        bool shouldPlayNext = false;

        if (items[index].item.TimelineItemTransition == BundleTimelineItemTransitionType.WithPrevious)
        {
            shouldPlayNext = true;
        }

        return shouldPlayNext;
    }

    private void ItemFinishedPlaying(int index)
    {
        isPlaying = false;
        // Unhooking first stops a second finish event from starting the next item again. index + 1
        // is in range because this handler is only attached when index < items.Count - 1.
        items[index].OnFinishedPlaying -= ItemFinishedPlaying;

        PlayItem(index + 1);
    }

    private void ItemReceivedTouch(int index)
    {
        // Unhooked so that later touches do not restart the item.
        items[index].OnTouchReceived -= ItemReceivedTouch;
        items[index].Play();
        isPlaying = true;

        lastPlayedItem = index;
    }

    private void TimelineFinished(int index)
    {
        isPlaying = false;
        items[index].OnFinishedPlaying -= TimelineFinished;

        // In any other play mode the timeline stays stopped after its last item.
        if (timeline.PlayMode == BundleTimelinePlayModeType.Loop)
        {
            Reset();

            // Checks only this object's own active flag before replaying.
            if (gameObject.activeSelf)
            {
                Activate();
            }
        } 
    }

    #endregion

    #region Clearance

    public void PauseItems()
    {     
        if (items != null && items.Count > 0)
        {
            foreach (var item in items)
            {
                item.Pause();
            }
        }
    }

    public void ResumeItems()
    {
        if (items != null && items.Count > 0)
        {
            foreach (var item in items)
            {
                item.Resume();
            }
        }
    }

    public void Reset()
    {
        // The items are reset from last to first; the second Reverse restores the order so indices
        // still match positions.
        items.Reverse();
        if (items != null && items.Count > 0)
        {
            foreach (var item in items)
            {
                // All three handlers are removed from every item, since any of them may have been
                // attached by PlayItem.
                item.OnFinishedPlaying -= ItemFinishedPlaying;
                item.OnTouchReceived -= ItemReceivedTouch;
                item.OnFinishedPlaying -= TimelineFinished;

                item.Reset();
                if (item.animation != null)
                {
                    item.animation.clip = null;
                }
            }
        }
        items.Reverse();
        lastPlayedItem = 0;
        isPlaying = false;
    }

    #endregion
}
