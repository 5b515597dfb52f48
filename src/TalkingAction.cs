/*
 * Shows sentence through textobject at a point 21 units above the object named Player, and plays
 * sound once on Player's AudioSource when a clip is set.
 */
using UnityEngine;
using System.Collections;

public class TalkingAction : ObjectAction {

	public string sentence;
	public ObjectTextScript textobject;
	
	public AudioClip sound;
	public AudioSource Source;

	public float talkLength = 2f;
	
	public override IEnumerator doit(){

		Vector3 Playerposition = GameObject.Find ("Player").transform.position+new Vector3(0,21,0);
		
		textobject.showName (talkLength, sentence, Playerposition);
		
		
		if (sound!=null) {
			
			Source = GameObject.Find ("Player").GetComponent<AudioSource>();
			Source.PlayOneShot(sound,1f);
			
			
		}
		
		
		
		// Waiting talkLength here lets a caller that yields on doit stay paused until the text has
		// shown.
		yield return new WaitForSeconds(talkLength);
					
	}

	public override void onFirstEntry(){

	}

	public override void onEachEntry(){

	}
	
}
