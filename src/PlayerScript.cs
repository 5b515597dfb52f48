/*
 * Animates the player sprite and moves it along a path of full-size pixel points. followPath faces
 * the sprite toward the path's last point by flipping the texture scale and plays the start-up
 * frames. It then alternates run frames and position steps on a fixed tick until the path is used
 * up or interrupt is called. The lute methods advance one frame per call and report progress
 * through their return value and finishedAnimation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerScript : MonoBehaviour {
	public Helper helper;

	bool moving = false;
	float runTimer = 0.01f;
	public int runAnimFreq = 6;
	public int runStepFreq = 3;
	public Texture2D stand;
	public Texture2D[] startmov;
	public Texture2D[] movcycle;
	public Texture2D[] show;
	public bool finishedAnimation = false;
	public bool finishRunCycle = false;
	int spriteInAnimation = 0;
	bool interrupted = false;
	public Transform spelleffect;
	public GameObject currentObj;
	public bool thruAction = false;
	void updateSprite(Texture2D newSprite) {
		gameObject.renderer.material.mainTexture = newSprite;
	}

	public void interrupt(){
		interrupted = true;
	}

	public IEnumerator followPath(List<Vector2> Path){
	 if (Path != null) {
			float lastx = helper.FullSizePixelToUnityX (Path [Path.Count - 1].x);
		if (lastx < transform.position.x) {
				renderer.material.SetTextureScale ("_MainTex", new Vector2 (-1, 1));
		} else {
				renderer.material.SetTextureScale ("_MainTex", new Vector2 (1, 1));
		}
		if (!interrupted) {
				foreach (Texture2D pic in startmov) {
					updateSprite (pic);
					yield return new WaitForSeconds (runTimer * runAnimFreq);
				}
		} else {
			// An interrupt left from an earlier walk is cleared; one that arrives during the
			// start-up animation stays set and stops this walk.
			interrupted = false;
		}
		
			int animationindex = 0;
			int timingindex = 0;
		// Each tick lasts runTimer. With 0.01, a step every 3 ticks and a frame every 6, the
		// player jumps one path point about every 0.03 s and changes sprite about every 0.06 s.
		// The caller's list is emptied as it is walked.
		while (Path.Count != 0) {
				if(interrupted){
					break;
				}
				if (timingindex % runAnimFreq == 0) {
					updateSprite (movcycle [animationindex]);
					animationindex = (animationindex + 1) % (movcycle.Length);
				}
				if (timingindex % runStepFreq == 0) {
					Vector2 nextStep = Path [0];
							Path.RemoveAt (0);
					transform.position = new Vector3 (helper.FullSizePixelToUnityX (nextStep.x), helper.FullSizePixelToUnityY (nextStep.y), transform.position.z);
				}
				yield return new WaitForSeconds (runTimer);
				timingindex++;
		}
		if (!interrupted) {
			// thruAction makes the player face currentObj after arriving and is then cleared.
			if(thruAction ){
			if (transform.position.x <= currentObj.transform.position.x) {
					renderer.material.SetTextureScale ("_MainTex", new Vector2 (1, 1));
			} else {
					renderer.material.SetTextureScale ("_MainTex", new Vector2 (-1, 1));
			}
				thruAction = false;
			}
			updateSprite (stand);
		}
	 }
	}

	/// <summary>
	/// Works like showNextWieldLute but plays show in reverse and ends on stand. With three frames,
	/// successive calls return 0, 1, 2 and then -1; at that point finishedAnimation becomes true
	/// and the counter restarts at 0.
	/// </summary>
	public int hideLute(){
		if (spriteInAnimation < show.Length) {
			finishedAnimation=false;
			updateSprite (show [show.Length - (spriteInAnimation+1)]);
		} else {
			updateSprite(stand);
			spriteInAnimation = -1;
			finishedAnimation=true;
		}
		return spriteInAnimation++;
	}

	public int showNextWieldLute(){
		if (spriteInAnimation < show.Length) {
			finishedAnimation=false;
			updateSprite (show [spriteInAnimation]);
		} else {
			spriteInAnimation = -1;
			finishedAnimation=true;
		}
		return spriteInAnimation++;
	}
}
