/*
 * On first entry, runs each action in ActionsOnClick in order, waiting for one doit coroutine to
 * end before starting the next.
 */
using UnityEngine;
using System.Collections;

public class cavehallfirstentry : ObjectAction {

	public ObjectAction[] ActionsOnClick;

	public override void onFirstEntry(){
		StartCoroutine(doActions());
	}

	public IEnumerator doActions(){
		foreach(ObjectAction action in ActionsOnClick){
			yield return StartCoroutine(action.doit());}
	}

	public override IEnumerator doit(){
		return null;
	}

	public override void onEachEntry(){

	}

}
