/*
 * Mute toggle that switches between two AudioListeners: muting disables camera and enables
 * distantformute, unmuting does the reverse, and the label text follows the state.
 */
using UnityEngine;

public class mutebutton : MonoBehaviour {

	public AudioListener camera;

	public AudioListener distantformute;

	public bool muted;

	public AudioClip click;
	public AudioClip hover;

	public int i;

	public void Start(){
		renderer.material.color = new Color (47f/255.0f,100f/255.0f,105f/255.0f,1f);
	}
	public void OnMouseOver(){
		// While muted the button keeps the darker color, so hover and exit leave the color alone
		// and only the sound latch changes.
		if(muted == false){
		renderer.material.color = new Color (21f/255.0f,53f/255.0f,73f/255.0f,1f);
			}
		if(i == 0){
			i = 1;
			audio.PlayOneShot(hover, 1f);
		}
	}

	public void OnMouseExit(){
		if(muted == false){
		renderer.material.color = new Color (47f/255.0f,100f/255.0f,105f/255.0f,1f);
		}
		i = 0;
	}

	public void OnMouseUp () {

		if(muted == false){

			muted = true;
			renderer.material.color = new Color (21f/255.0f,53f/255.0f,73f/255.0f,1f);
			camera.enabled = false;
			distantformute.enabled = true;
			gameObject.GetComponent<TextMesh>().text = "unmute";
		
		}
		else{
			muted = false;
			renderer.material.color = new Color (47f/255.0f,100f/255.0f,105f/255.0f,1f);
			camera.enabled = true;
			distantformute.enabled = false;
			gameObject.GetComponent<TextMesh>().text = "mute";
		}
		
	}
}
