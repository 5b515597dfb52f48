using UnityEngine;
using System.Collections;

public class newSoundAction : ObjectAction {

	public AudioSource Source;
	public AudioClip newSound;
	public bool enableLoop;




	public override IEnumerator doit (){      

		// Plays newSound on Source, looping only if enableLoop is set.
		if(Source != null && newSound != null){
			Source.audio.clip = newSound;
			if(enableLoop){
			Source.audio.loop = true;
			} else {
				Source.audio.loop = false;
			}
			Source.audio.Play();
		
		yield return new WaitForSeconds(0);
		
		} else {
			// With a missing clip the source's clip is cleared, where there is a source.
			if(newSound == null && Source != null){
				Source.audio.clip = null;
			}
		}
		
	}
	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
