/*
 * Turns looping off on every stopLoops object and on for every startLoops object, clearing
 * animationDone on each.
 */
using UnityEngine;
using System.Collections;

public class controlLoopsAction : ObjectAction {
	
	public passiveAgressiveLoopAction[] stopLoops;
	public passiveAgressiveLoopAction[] startLoops;
	
	public override IEnumerator doit(){
		
		
		foreach(passiveAgressiveLoopAction stoploopObject in stopLoops){
			stoploopObject.loop = false;
			stoploopObject.animationDone = false;
			
			yield return new WaitForSeconds(0f);
		}
		
		// Stops are applied before starts, so an object listed in both arrays ends up looping.
		foreach(passiveAgressiveLoopAction startloopObject in startLoops){
			startloopObject.loop = true;
			startloopObject.animationDone = false;
			yield return new WaitForSeconds(0f);
		}
		
		
	}
	
	public override void onFirstEntry(){
		
	}
	
	public override void onEachEntry(){
		
	}
	
}
