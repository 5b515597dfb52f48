/*
 * Start-menu play button: swaps button's texture on hover, plays the hover sound once per entry
 * through source, and loads scene index 1 on click.
 */
using UnityEngine;

public class playbutton : MonoBehaviour {

	public AudioClip hover;
	public GameObject button;
	public Texture2D hoverTex;
	public Texture2D normalTex;

	public AudioSource source;

	public int i;

	public void OnMouseOver(){
		button.renderer.material.mainTexture = hoverTex;

		if(i==0){
			i=1;
			source.PlayOneShot(hover, 1f);
		}
	}


	public void OnMouseExit(){
		button.renderer.material.mainTexture = normalTex;
		i=0;
	}

	public void OnMouseDown(){
		Application.LoadLevel(1);
	}
}
