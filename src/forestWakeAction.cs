/*
 * Reverses the sleep fade: after four seconds it starts the wake-up animation and fades the black
 * screen out over ten seconds before hiding it. At step 99, right after the fade begins, the wake
 * spell is added to the journal and its melody is played. The animation runs as its own coroutine
 * and swaps in the new walkable and pathfinding maps after its last frame, so the walkable area
 * changes only once the animation has ended.
 */
using UnityEngine;
using System.Collections;

public class forestWakeAction : ObjectAction {

	public float FPS = 6;
	public GameObject blackscreen;
	public Transform melodyPosition;
	public spellHandler spells;
	public Journal journal;
	public Texture2D[] Frames;
	public Renderer objectToAnimate;
	public AudioClip sound;
	public AudioSource Source;
	public Texture2D newWalkableMap;
	public Texture2D newPathfindingMap;
	public Helper helper;
	public Pathing pathing;

	public override IEnumerator doit (){
		yield return new WaitForSeconds (4);
		StartCoroutine(animate());
				
		
		// i counts down from 100, so alpha goes from 1.0 to 0.01 in steps of 0.01, one every 0.1
		// s; the screen is then deactivated rather than left at zero alpha.
		for (int i = 100; i > 0 ; i--)
		{
			Debug.Log(i);
			float alpha = i*0.01f; 
			Color turninvis = new Color(0,0,0, alpha );
			blackscreen.renderer.material.color = turninvis;
			if (i == 99){
				StartCoroutine(givemelodyawake());
			}
			yield return new WaitForSeconds(.1f);
		}
		blackscreen.SetActive(false);
		
		
		
	}
	
	IEnumerator givemelodyawake(){
		Debug.Log ("startingcoroutine givemelodyawake");
		journal.addspell("wake", spells.spellToSeq("wake"), spells.oppositeSpell("wake"));
		if (melodyPosition == null){
			string soundSequence = spells.spellToSeq("wake");
			Vector3 animationLocation = transform.position + new Vector3(0,0,-1);
			yield return StartCoroutine(spells.play(soundSequence,animationLocation));
		} else {
			string soundSequence = spells.spellToSeq("wake");
			Vector3 melodyLocation = melodyPosition.transform.position + new Vector3(0,0,-1);
			yield return StartCoroutine(spells.play(soundSequence,melodyLocation));
		}
		
	}
	private IEnumerator animate() {
		
		// A missing source or clip just skips the sound; the frames still play.
		if(Source != null && sound != null) {
			Source.audio.clip = sound;
			Source.audio.Play ();
		}
		
		foreach(Texture2D frame in Frames) {
			
			updateSprite(frame);
			yield return new WaitForSeconds(1/FPS);
			
		}
		StartCoroutine(walkable());
	}

	private void updateSprite(Texture2D newSprite) {
		objectToAnimate.material.mainTexture = newSprite;
		
	}

	public IEnumerator walkable(){
		pathing.walkable = newPathfindingMap;
		helper.walkable = newWalkableMap; 
		yield return null;
	}
	
	
	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
