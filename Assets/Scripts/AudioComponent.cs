/*
 * Plays the clip on the required AudioSource, looping unless playOnce is set. Only with playOnce
 * does it wait one clip length and then run this object's activation components.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class AudioComponent : MonoBehaviour {
	
	public AudioClip audioClip;
	public bool playOnce;
    public bool activateOnComplete;
	
	public void ActivateAudio () {
		StartCoroutine ("PlaySound");
	}

	IEnumerator PlaySound () {
		print ("Sound is activated");
		if (GetComponent<AudioSource>() != null) {
			audio.clip = audioClip;
			audio.loop = !playOnce;
			audio.Play ();
			
			if (playOnce) {
				// A looping sound never reaches this point, so it never triggers the activations.
				yield return new WaitForSeconds (audio.clip.length);
				SoundIsComplete ();
			}
		}
	}
	
	void SoundIsComplete () {
		ActivationComponent.PerformActivation (gameObject);
	}
}
