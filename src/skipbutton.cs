/*
 * After six seconds fades this button in; clicking it fades the button out while darkening
 * blackscreen, shows loadtext, and loads theOneScene a second later.
 */
using UnityEngine;
using System.Collections;

public class skipbutton : MonoBehaviour {

	public GUIText loadtext;
	public GameObject blackscreen;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(6);

		int kans = 0;
		while(kans < 40){
			// 40 steps of 0.025 add 1.0 to alpha over about one second.
			renderer.material.color += new Color(1f,1f,1f,0.025f);
			yield return new WaitForSeconds(0.025f);
			kans +=1;
		}
	}

	public IEnumerator OnMouseDown(){

		int k = 0;
		while(k < 40){
		renderer.material.color -= new Color(1f,1f,1f,0.025f);
		blackscreen.renderer.material.color +=  new Color(0f,0f,0f,0.025f);
		yield return new WaitForSeconds(0.025f);
		k+=1;
		}
		loadtext.color = new Color(1f,1f,1f,1f);
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("theOneScene");
		
	}

}
