/*
 * Destroys every GameObject in toDestroy, then finishes after one yield.
 */
using UnityEngine;
using System.Collections;

public class destroyObjects : ObjectAction {


	public GameObject[] toDestroy;

	public override IEnumerator doit(){

		foreach(GameObject item in toDestroy){

			Destroy(item);

		}
		yield return null;
	}
	
	public override void onFirstEntry(){
		
	}
	
	public override void onEachEntry(){
		
	}
}
