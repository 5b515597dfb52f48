/*
 * Link button that turns white while hovered, goes back to its base color on exit, and opens url
 * with Application.OpenURL on click.
 */
using UnityEngine;

public class externbutton : MonoBehaviour {

	public string url;
	
	public void Start () {
		renderer.material.color = new Color (111f/255.0f,144f/255.0f,182f/255.0f,1f);
	}
	
	public void OnMouseOver () {
		renderer.material.color = new Color (1f,1f,1f,1f);
	}

	public void OnMouseExit(){
		renderer.material.color = new Color (111f/255.0f,144f/255.0f,182f/255.0f,1f);

	}

	public void OnMouseDown(){
		Application.OpenURL(url);
	}
}
