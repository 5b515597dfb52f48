/*
 * One second after the action runs, loads the scene named "cutscene"; the entry hooks do nothing.
 */
using UnityEngine;
using System.Collections;

public class menuNewGame : ObjectAction {

	public override IEnumerator doit (){       

		yield return new WaitForSeconds(1);
		
		
		Application.LoadLevel ("cutscene"); 
	
		
	}
	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
