using UnityEngine;
using System.Collections;

public class AnimationComponent : MonoBehaviour {
	
	public AnimationClip animationClip;
	public string[] animationMode = {"Once", "Loop", "PingPong"};
	
	public int animationModeIndex;
	public bool limitTime; // determine if animation duration is limited
	public float duration;
	public bool activateOnComplete;
	
	string currentAnimation;
	int animationIndex;
	string[] animationNames;
	float lastFrame;
	float startTime;
	public bool isAnimating;
	
	/// <summary>
	/// The clip count and name list are taken once here, so clips added later are not cycled.
	/// </summary>
	void Awake () {
		// check Animation component
		if (GetComponent<Animation> () == null) {
			gameObject.AddComponent<Animation> ();
		}
		
		// if no animation clip is set, check if an clip is already assigned
		if (animationClip == null) {
			if (GetComponent<Animation>().clip != null) {
				animationClip = GetComponent<Animation>().clip;
			}
		}
		
		// a clip set here that the Animation component does not hold yet is added to it
		if (animationClip != null && animation.GetClipCount () == 0) {
			animation.AddClip (animationClip, animationClip.name);
		}
		
		// create array of anmation names
		animationNames = new string[animation.GetClipCount()];
		// create animation name array
		int i = 0;
		foreach (AnimationState animState in animation) {
			animationNames[i] = animState.name;
			i++;
		}
	}
	
	void Update () {
		if (isAnimating) {
			// check if duration is specified
			if ((limitTime == true) && Time.time > (startTime + duration)) {
				animation.Stop ();		
			}
			// store frame for pausing animation
			if (animation.isPlaying) {					
				// Kept so OnEnable can resume from the same point after the object was
				// deactivated.
				lastFrame = animation[currentAnimation].time;
			} else {								
				// Playback ending on its own clears the flag, which lets the multi-clip branch
				// start the next clip.
				isAnimating = false;
			}
		}
	}
	
	void OnEnable () {
		if (isAnimating) {			
			// set animation to exact same position as before and continue from there
			animation[currentAnimation].time = lastFrame;
		 	// Without this the clip would restart from the beginning when the marker is found
		 	// again.
		 	animation.Play (currentAnimation);
		}
	}
	
	public void ActivateAnimation () {
		print ("Animation is activated");
	
		// if only one animation clip is attached, play it once, in loop or ping pong
		if (animation.GetClipCount () == 1) {
			animation.clip = animationClip;
			currentAnimation = animationClip.name;
			
			// activate specified animation mode
			switch (animationModeIndex) {
			case 0: // animate only once
				animation[animationClip.name].wrapMode = WrapMode.Once;
				print ("Animation mode is Play Once");
				break;
			case 1: // animate in a loop
				animation[animationClip.name].wrapMode = WrapMode.Loop;
				print ("Animation mode is Play in Loop");
				break;
			case 2: // animate in ping pong
				animation[animationClip.name].wrapMode = WrapMode.PingPong;
				print ("Animation mode is PingPong");
				break;
			default: 
				break;
			}
			// Rewinds so a second activation replays from the start.
			animation[animationClip.name].time = 0; // reset animation time to 0, if animation was played before
			animation.enabled = true; // enable animation component of the object
			startTime = Time.time; // start timestamp 
			isAnimating = true;
			
			// start animation			
			animation.Play ();			
			
			if (activateOnComplete == true) {
				// The coroutine waits the limit or the clip length, so with Loop or PingPong and
				// no limit it still stops after one clip length.
				StartCoroutine ("AnimationIsComplete");
			} 
		} else { // if there are several animation clips, play next clip in the list
			if (isAnimating == false) {
				isAnimating = true;
				currentAnimation = animationNames[animationIndex];
				startTime = Time.time;
				animation.CrossFade (currentAnimation);
				// Wraps around, e.g. with 3 clips the order is 0, 1, 2, 0.
				if (animationIndex < animationNames.Length-1) {
					animationIndex++;
				} else {
					animationIndex = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Started by ActivateAnimation when activateOnComplete is set.
	/// </summary>
	IEnumerator AnimationIsComplete () {
        // wait for animation to complete
		if (limitTime == true) {
			yield return new WaitForSeconds (duration);
		} else {
			yield return new WaitForSeconds (animation[animationClip.name].length);
		}						
		animation.Stop ();
		if (activateOnComplete == true) {
			ActivationComponent.PerformActivation (gameObject);
		}
	}	
}
