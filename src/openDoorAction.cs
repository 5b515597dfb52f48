using UnityEngine;
using System.Collections;

/// <summary>
/// Raises the door by openingHeight over 50 steps, shaking the screen if fx is set.
/// </summary>
public class openDoorAction : ObjectAction {

	
	
	
public Objects objects;
public effects fx;
public float openingHeight;
public int k = 0;

	public override IEnumerator doit (){
		// k is 2 while the door moves and 1 once it is open, so the door only opens once.
		if (k == 0){
			k = 2;
			if(fx != null){
				fx.shakeFreq = .1f;
				StartCoroutine(fx.shake(5));
			}
			
			for(int j = 0; j < 50; j++)
			{
				// Each step also moves the door 1 unit closer in z, 50 units in total.
				transform.position += new Vector3(0, openingHeight/50, -1);
				
				yield return new WaitForSeconds(.1f);
			}
			k = 1;
		}
	}
	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
