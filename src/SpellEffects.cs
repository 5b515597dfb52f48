/*
 * Plays a success or failure effect. Each one starts the matching sound, moves the effect one unit
 * lower on z, shows each frame for 1/FPS seconds (about 0.17 s at 6), then moves it back and shows
 * noeffectsprite.
 */
using UnityEngine;
using System.Collections;

public class SpellEffects : MonoBehaviour {
	public Texture2D[] failsprite;
	public Texture2D[] successsprite;
	public Texture2D noeffectsprite;
	public AudioClip successsound;
	public AudioClip failsound;
	public AudioSource source;

	public float FPS = 6.0f;
	
	
	public IEnumerator fail(){
		source.clip = failsound;
		source.Play ();
		// The z offset is undone only after the last frame, so the two moves must stay paired.
		transform.position -= new Vector3(0,0,1);
		yield return new WaitForSeconds(0.1f);
		foreach (Texture2D frame in failsprite) {
			updateSprite(frame);
			yield return new WaitForSeconds(1/FPS);
		}
		transform.position += new Vector3(0,0,1);
		updateSprite (noeffectsprite);
	}
	public IEnumerator success(){
		source.clip = successsound;
		source.Play ();
		transform.position -= new Vector3(0,0,1);
		yield return new WaitForSeconds(0.1f);
		foreach (Texture2D frame in successsprite) {
			updateSprite(frame);
			yield return new WaitForSeconds(1/FPS);
		}
		transform.position += new Vector3(0,0,1);
		updateSprite (noeffectsprite);
	}
	
	void updateSprite(Texture2D newSprite) {
		gameObject.renderer.material.mainTexture = newSprite;
	}
}
