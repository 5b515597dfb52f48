/*
 * Plays a sequence of textures on a renderer as an action, after waiting WaitForAnimate seconds.
 * doit picks one of two frame loops: objects tagged "loom" use animateForLoom, which also plays
 * clipForLoom on one named frame. Otherwise animate runs, awaited unless loop is set, since a
 * looping animation would hold the caller for as long as loop stays true. Each pass through the
 * frames can start the sound again through playAudio.
 */
using UnityEngine;
using System.Collections;

public class doAnimationAction : ObjectAction {

public float FPS = 6;
public float WaitForAnimate;
public Texture2D[] Frames;
public Renderer objectToAnimate;
public bool loop;
public AudioClip sound;
public AudioSource Source;
public float wait;
public AudioClip clipForLoom;

    public override IEnumerator doit () {
		yield return new WaitForSeconds (WaitForAnimate);
		Debug.Log ("Starting to animation with doAnimationAction");
		if(this.gameObject.tag == "loom"){

			yield return StartCoroutine(animateForLoom());

		}
		else if(loop){
			StartCoroutine(animate());
		} 
		else {
			yield return StartCoroutine(animate());
		}
	}

	public override void onFirstEntry(){

	}
	public override void onEachEntry(){

	}
	private IEnumerator animate() {
		
		if(objectToAnimate != null) {
			if(objectToAnimate.tag == "Player"){
				// A Player target gets its texture scale reset to (1, 1), undoing any horizontal
				// mirroring before the frames are drawn.
				objectToAnimate.renderer.material.SetTextureScale("_MainTex", new Vector2(1, 1));
			}

			do {
			
				if(sound != null){
					
					// playAudio is started, not awaited, so the frames keep running while it waits
					// wait seconds before playing.
					StartCoroutine(playAudio());
				
				}

				foreach(Texture2D frame in Frames) {
				
					updateSprite(frame);
					// Each frame shows for 1/FPS seconds; with the default FPS of 6 that is about
					// 0.17 s.
					yield return new WaitForSeconds(1/FPS);
				
				}
				
			} while(loop);

		}
	}

	private IEnumerator animateForLoom() {
		
		do {
			
			if(sound != null){
				
				StartCoroutine(playAudio());
				
			}
			
			foreach(Texture2D frame in Frames) {

				if (frame.name == "cavehall_b_loomactive"){
					audio.PlayOneShot(clipForLoom , 0.4f); 
				}
					updateSprite(frame);
				yield return new WaitForSeconds(1/FPS);
				
			}
			
		} while(loop);
	}
	
	

	private void updateSprite(Texture2D newSprite) {
		objectToAnimate.material.mainTexture = newSprite;
	}

	public IEnumerator playAudio() {

	Source.audio.loop = false;
	Source.audio.clip = sound;
	yield return new WaitForSeconds(wait);
	Source.audio.Play ();


}
}
