/*
 * Shows an object's name as text at the object's x and y, with z fixed at 80. Update clears the
 * text once timeBeforeFade seconds have counted down.
 */
using UnityEngine;

public class ObjectTextScript : MonoBehaviour {
	
	public TextMesh txt;
	public Inputhandler handler;
	public float fadespeed = 1.0f;
	private float beforefade;
	public void showName(float timeBeforeFade, string nameOfObject, Vector3 objPos){
		beforefade = timeBeforeFade;
		txt.text = nameOfObject;
		transform.position = new Vector3 (objPos.x, objPos.y, 80);
		
	}
	
	void Update(){
		
		if (beforefade > 0) { 
			beforefade -= Time.deltaTime;
		}else{
			txt.text = string.Empty;
		}
	}
}
