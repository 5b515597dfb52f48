using UnityEngine;
using System.Collections;

public class closeDoorAction : ObjectAction {

	public Objects objects;
	public effects fx;
	public float openingHeight;

	public override IEnumerator doit(){

		// Only closes a door that openDoorAction has marked open with k equal to one.
		if(gameObject.GetComponent<openDoorAction>().k == 1){ 
				gameObject.GetComponent<openDoorAction>().k = 2;

				if(fx != null){
					fx.shakeFreq = 0.1f;
					StartCoroutine(fx.shake(5f));
				}

				// Fifty steps of 0.1 seconds lower the door by openingHeight over five seconds,
				// also moving it 1 toward positive z each step.
				for(int i = 0; i < 50; i++) {
					transform.position -= new Vector3(0f,openingHeight/50f ,-1f);
					yield return new WaitForSeconds(.1f);
	
				}

			// Marked closed only after the motion finishes; until then k stays 2, so a second call
			// mid-close does nothing.
			gameObject.GetComponent<openDoorAction>().k = 0;	

			}

	}

	public override void onFirstEntry(){

	}

	public override void onEachEntry(){

	}
	
}
