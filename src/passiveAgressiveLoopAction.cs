/*
 * Starts a frame animation on first entry and keeps it cycling while loop is true and a target
 * renderer exists; doit does nothing. animationDone is set only once the cycling stops.
 */
using UnityEngine;
using System.Collections;

public class passiveAgressiveLoopAction : ObjectAction {
	
	public float FPS = 6;
	public Texture2D[] Frames;
	public Renderer objectToAnimate;
	public bool animationDone;
	public bool loop = true;
	public AudioClip sound;


	public override IEnumerator doit (){
		yield return new WaitForSeconds(0);
	}
	public override void onFirstEntry(){
		StartCoroutine(animate());
	}
	public override void onEachEntry(){
		
	}

	private IEnumerator animate() {
		
		do {
			
			foreach(Texture2D frame in Frames) {
				
				updateSprite(frame);			
				yield return new WaitForSeconds(1/FPS);
				
			}
			
		} while(loop && objectToAnimate != null);
		animationDone = true;
	}
	
	
	private void updateSprite(Texture2D newSprite) {
		objectToAnimate.material.mainTexture = newSprite;
		
	}

}
