/*
 * Plays this object's animation one second after Start, through a delayed coroutine.
 */
using UnityEngine;
using System.Collections;

public class journalFalling : MonoBehaviour {



    public void Start () {
		
		StartCoroutine(animatefall());
		
	}

	
	private IEnumerator animatefall() {
		
		yield return new WaitForSeconds(1);
		
		animation.Play ();
		
		
	}
}
