/*
 * Plays one timeline entry, either an animation clip or the AudioSource's clip, chosen by the
 * item's type and name, and reports back by index. Initialize stores the item and its index. Play
 * starts from the saved time and starts a coroutine that waits out the rest of the clip, then
 * clears the saved times and raises OnFinishedPlaying. Pause saves the current time and stops
 * without clearing isPlaying, so Resume can call Play to continue from that point, while Reset
 * rewinds and stops the coroutines. SetOnTouchReceiver links taps on a named scene object to
 * OnTouchReceived.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class BundleTimelineItemComponent : NRComponentBase {
	
	public event OnFinishedPlayingEvent OnFinishedPlaying;
	
	public delegate void OnFinishedPlayingEvent ( int index);
	
	public event OnTouchReceivedEvent OnTouchReceived;
	
	public delegate void OnTouchReceivedEvent ( int index);
	
	public void RaiseFinishedPlaying(int index)
	{
		if (this.OnFinishedPlaying != null)
		{
			this.OnFinishedPlaying(index);
		}
	}
	
	public void RaiseTouchReceived(int index)
	{
		if (this.OnTouchReceived != null)
		{
			this.OnTouchReceived(index);
		}
	}
	
	
	public BundleTimelineItemModel item;
	
	public int index;
	
	public float lastActiveAnimationTime = 0f;
	
	public float lastActiveAudioTime = 0f;
	
	public bool isPlaying = false;
	
	public void Initialize(BundleTimelineItemModel item, int index)
	{
		this.item = item;
		this.index = index;
	}
	
	/// <summary>
	/// Looks up the object by name, gives it a BoxCollider and a BundleTouchReceiver if it lacks
	/// them, and forwards its taps with this item's index. Each call adds another subscription, so
	/// two calls for the same receiver raise OnTouchReceived twice per tap.
	/// </summary>
	public void SetOnTouchReceiver(string name)
	{
		GameObject touchReceiver = null;
		if (GameObject.Find(name))
		{
			touchReceiver = GameObject.Find(name);
			if (touchReceiver.GetComponent<BoxCollider>() == null)
			{
				touchReceiver.AddComponent<BoxCollider>();
			}
			BundleTouchReceiver bundleTouchReceiver = null;
			if (touchReceiver.GetComponent<BundleTouchReceiver>() == null)
			{
				bundleTouchReceiver = touchReceiver.AddComponent<BundleTouchReceiver>();
			}
			else
			{
				bundleTouchReceiver = touchReceiver.GetComponent<BundleTouchReceiver>();
			}
			bundleTouchReceiver.OnTouchReceived += HandleTouchReceiverOnTouchReceived;
		}
		else
		{
			DebugHelper.LogError("Touch Receiver Not Found");
		}
	}
	
	void HandleTouchReceiverOnTouchReceived (GameObject receiver)
	{
		RaiseTouchReceived(this.index);
	}
	
	public void Play (  ){
		if (!isPlaying)
		{
			isPlaying = true;
		}
		switch (item.ItemType)
		{
		case BundleTimelineItemType.Animation:
			PlayAnimationItem();
			break;
		case BundleTimelineItemType.Audio:
			PlayAudioItem();
			break;
		default:
			DebugHelper.LogError("Timeline Item Type not supported " + item.ItemType);
			break;
		}
	}
	
	void PlayAnimationItem (  )
	{
		if (animation != null)
		{
			AnimationClip aClip = animation.GetClip(item.ItemName);
			if (aClip != null)
			{
				// Starting at the saved time continues a paused clip, and speed 1 undoes the speed
				// 0 that Reset leaves. The wait is the remaining length: a 4 s clip paused at 1.5
				// s waits 2.5 s.
				animation[item.ItemName].time = lastActiveAnimationTime;
	            animation[item.ItemName].speed = 1;
	            animation.clip = aClip;
	            animation.Play();
				StartCoroutine(CoWaitToFinish(aClip.length - lastActiveAnimationTime));
			}
			else
			{
				DebugHelper.LogError("AnimationClip not Found " + item.ItemName);
			}
		}
		else
		{
			DebugHelper.LogError("Animation Component not Found" );
		}
	}
	
	void PlayAudioItem (  ){
		if (audio != null)
		{
			// Plays only when the AudioSource already holds a clip with the item's name; no clip
			// is loaded here.
			if (audio.clip.name == item.ItemName)
			{
				audio.time = lastActiveAudioTime;
				audio.Play();
				StartCoroutine(CoWaitToFinish(audio.clip.length - lastActiveAudioTime));
			}
			else
			{
				DebugHelper.LogError("AudioClip not Found " + item.ItemName);
			}
		}
		else
		{
			DebugHelper.LogError("AudioSource Component not Found");
		}
	}
	
	IEnumerator CoWaitToFinish (float length)
	{
		yield return new WaitForSeconds(length);
		lastActiveAudioTime = 0f;
		lastActiveAnimationTime = 0f;
		isPlaying = false;
		RaiseFinishedPlaying(this.index);
	}
	
	
	
	public void Pause (  )
	{
		if (isPlaying)
		{
			switch (item.ItemType)
			{
			case BundleTimelineItemType.Animation:
				lastActiveAnimationTime = animation[item.ItemName].time;
				animation.Stop();
				break;
			case BundleTimelineItemType.Audio:
				lastActiveAudioTime = audio.time;
				audio.Stop();
				break;
			default:
				break;
			}
		}
	}
	
	public void Resume (  )
	{
		if (isPlaying)
		{
			Play();
		}
	}
	
	/// <summary>
	/// Rewinds to the start; for an animation, speed 0 together with Play holds the clip on its
	/// first frame. StopAllCoroutines keeps a pending wait from raising OnFinishedPlaying.
	/// </summary>
	public void Reset (  )
	{
		switch (item.ItemType)
		{
		case BundleTimelineItemType.Animation:
			animation[item.ItemName].time = 0f;
            animation[item.ItemName].speed = 0;
            animation.Play(item.ItemName);
			break;
		case BundleTimelineItemType.Audio:
			audio.Stop();
			audio.time = 0f;
			break;
		default:
			break;
		}
		lastActiveAnimationTime = 0f;
		lastActiveAudioTime = 0f;
		isPlaying = false;
		StopAllCoroutines();
	}
}
