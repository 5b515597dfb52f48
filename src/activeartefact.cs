/*
 * An ObjectAction whose doit raises the loom's artefactactive count by one per run and then waits
 * 0.1 s; its entry hooks do nothing.
 */
using UnityEngine;
using System.Collections;

public class activeartefact : ObjectAction {
	public GameObject loom;
	public override IEnumerator doit ()
	{
		loom.GetComponent<loominactivescript> ().artefactactive++;
		yield return new WaitForSeconds(0.1f);
		Debug.Log ("ididit");
	}
	public override void onFirstEntry ()
	{
	}
	public override void onEachEntry ()
	{
		
	}
}
