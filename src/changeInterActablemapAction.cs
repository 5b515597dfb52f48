/*
 * Swaps objs.interactBitmap to newInteractableMap, then one frame later puts onlyForRiver in its
 * place on a river object whose changeWalkablemapAction has i equal to 1.
 */
using UnityEngine;
using System.Collections;

public class changeInterActablemapAction : ObjectAction {

	public Texture2D newInteractableMap;
	public Objects objs;
	public Texture2D onlyForRiver;
	
	public override IEnumerator doit(){
		
		objs.interactBitmap = newInteractableMap;
		
		yield return null;

		if(gameObject.tag == "river"  && gameObject.GetComponent<changeWalkablemapAction>().i == 1){
			objs.interactBitmap = onlyForRiver;
		}


	}
	
	public override void onFirstEntry(){
		
	}
	
	public override void onEachEntry(){
		
	}
	
}
