/*
 * Hides this object with a fully transparent color, zeroes objects.maxGreyScale, calls LS.showLute
 * and sets the static Inputhandler.luteFound flag.
 */
using UnityEngine;
using System.Collections;

public class GetLuteAction : ObjectAction {

	public Objects objects;
	public luteScript LS;

	public Color invis = new Color(1f, 1f, 1f, 0f);

	public override IEnumerator doit(){

		renderer.material.color = invis;
		objects.maxGreyScale = 0;

		LS.showLute();

		Inputhandler.luteFound = true;
				
		yield return new WaitForSeconds(0f);
	}

	public override void onFirstEntry(){

	}

	public override void onEachEntry(){

	}
	
}
