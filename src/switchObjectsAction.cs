/*
 * Swaps the slots of two interactable objects in objects.objectScripts. Unless donttogglerenderers
 * is set, it then shows toactivate and makes todisable transparent, and finally it calls
 * unlockObject on the spellHandler of "invis static". Nothing happens when either object is unset.
 */
using UnityEngine;
using System.Collections;

public class switchObjectsAction : ObjectAction {

	public Objects objects;
	private interactable[] objectScripts;
	public interactable toactivate;
	public interactable todisable;
	private interactable temp;
	public bool donttogglerenderers = false;
	
	public override IEnumerator doit (){
		if(toactivate != null && todisable != null){

			objectScripts = objects.objectScripts;
			
			int i1 = 0;
			int i2 = 0;
			// Both objects must be in the array; otherwise the index runs past its end. i1 and
			// i2 are searched one after the other.
			while(objectScripts[i1] != toactivate){
				i1 = i1 + 1;
			}
			while(objectScripts[i2] != todisable){
				Debug.Log(objectScripts[i1]);
				i2 = i2 + 1; 
			}
			
			// objectScripts refers to the same array as objects.objectScripts, so this changes
			// that array in place; e.g. with toactivate at 3 and todisable at 5, slot 5 now holds
			// toactivate and slot 3 holds todisable.
			temp = objectScripts[i1];
			objectScripts[i1] = objectScripts[i2];
			objectScripts[i2] = temp;
			
			yield return new WaitForSeconds(0);


			if(donttogglerenderers){
				yield return new WaitForSeconds(0);
			} else {
				// Only alpha differs: todisable is drawn fully transparent rather than
				// deactivated, so it stays in the scene.
				Color invis = new Color(1,1,1,0);
				Color visible = new Color(1,1,1,1);
				toactivate.renderer.material.color = visible;
				todisable.renderer.material.color = invis;
			}

			spellHandler SH = GameObject.Find("invis static").GetComponent<spellHandler>();

			SH.unlockObject();
		}
	}
	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
