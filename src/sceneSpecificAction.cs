/*
 * On each entry sets the player's local scale to newscale; doit and first entry do nothing.
 */
using UnityEngine;
using System.Collections;

public class sceneSpecificAction : ObjectAction {
public PlayerScript PS; 
public Vector3 newscale; 



	public override IEnumerator doit (){
		yield return new WaitForSeconds(0);
	}
	public override void onFirstEntry(){
	
	}
	public override void onEachEntry(){
		PS.transform.localScale = newscale;
		 
	}

}
