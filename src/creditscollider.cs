/*
 * When a collider tagged credits enters this trigger, fades that object's alpha from 1 down to
 * 0.01 in 100 steps 0.01 seconds apart, keeping its color.
 */
using UnityEngine;
using System.Collections;

public class creditscollider : MonoBehaviour {

	public void OnTriggerEnter(Collider text){

		if(text.tag == "credits"){
			Debug.Log("collision");
			StartCoroutine(fade(text));
		}
		
	}

	public IEnumerator fade(Collider text){

		int i = 100;

		while(i>0){
			float alpha = i*0.01f; 
			Color turninvis =  new Color (text.renderer.material.color.r,text.renderer.material.color.g,text.renderer.material.color.b, alpha);
			text.gameObject.renderer.material.color = turninvis;
			yield return new WaitForSeconds(0.01f);
			i--;
		}


	}


}
