/*
 * When the Player enters this trigger, runs each ActionsOnCollision action in order, waiting for
 * every doit to finish before the next.
 */
using UnityEngine;
using System.Collections;

public class riverCollider : MonoBehaviour {
	
public ObjectAction[] ActionsOnCollision;

	public IEnumerator OnTriggerEnter(Collider other)
	{
		Debug.Log ("Collision");
		if (other.tag == "Player")
		{
			
			foreach(ObjectAction action in ActionsOnCollision) {
				
				yield return StartCoroutine(action.doit());
			}
			
		}
		
	}
}
