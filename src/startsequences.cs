/*
 * At scene start, sets timeScale to 1 so the scaled WaitForSeconds polls advance, then plays the
 * sequences one at a time, starting the next only once moviefinished is set.
 */
using UnityEngine;
using System.Collections;

public class startsequences : MonoBehaviour {

	public startMovie[] Sequences;


	public IEnumerator Start () {

		Time.timeScale = 1;
		Debug.Log ("i started");

		foreach(startMovie seq in Sequences ){
			StartCoroutine(seq.movie());
			while(!seq.moviefinished){
			yield return new WaitForSeconds (0.5f);
			}

			
		}
	}
}
