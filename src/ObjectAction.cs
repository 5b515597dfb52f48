using UnityEngine;
using System.Collections;

/// <summary>
/// Base for scripted actions; doit is run as a coroutine, the entry hooks on scene entry.
/// </summary>
public abstract class ObjectAction : MonoBehaviour {
	
	//det her må jo egentlig overrides for å bli riktig
	
	public abstract IEnumerator doit ();

	public abstract void onFirstEntry ();
	public abstract void onEachEntry ();
	
}
