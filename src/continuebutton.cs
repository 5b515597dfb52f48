/*
 * Resume button of the pause menu: it darkens while hovered, plays the hover sound once each time
 * the mouse enters, and a click closes the menu and restarts play.
 */
using UnityEngine;

public class continuebutton : MonoBehaviour {

	public GameObject gamemenu;
	public AudioClip click;
	public AudioClip hover;
	
	public GameObject[] menuButtons;
	public GameObject[] exitButtons;

	/// <summary>
	/// Hover-sound latch: 0 lets the next OnMouseOver play the sound, then it stays 1 until the
	/// mouse leaves.
	/// </summary>
	public int i;

	public void Start () {
		renderer.material.color = new Color (47f/255.0f,100f/255.0f,105f/255.0f,1f);
		
		
	}
	
	public void OnMouseOver () {
		renderer.material.color = new Color (21f/255.0f,53f/255.0f,73f/255.0f,1f);
		if(i ==0){
			i=1;
			audio.PlayOneShot(hover, 1f);
		}
		
	}
	
	public void OnMouseExit(){
		renderer.material.color = new Color (47f/255.0f,100f/255.0f,105f/255.0f,1f);
		i=0;
	}
	
	public void OnMouseDown(){
		
		audio.PlayOneShot(click, 1f);
		
		// Exit buttons go to z 25 and menu buttons to z -5, the same layout gamemenu sets when it
		// closes.
		foreach(GameObject exitbutton in exitButtons){
			exitbutton.transform.localPosition = new Vector3(exitbutton.transform.localPosition.x, exitbutton.transform.localPosition.y , 25f);
		}
		
		foreach(GameObject menubutton in menuButtons){
			menubutton.transform.localPosition = new Vector3(menubutton.transform.localPosition.x, menubutton.transform.localPosition.y , -5f);
		}
		
		
		
		renderer.material.color = new Color (47f/255.0f,100f/255.0f,105f/255.0f,1f);
		// Same order as gamemenu's Escape close: changeMaps runs while menuactive is still true,
		// so it restores the saved maps instead of saving new ones.
		Time.timeScale=1;
		gamemenu.transform.position -= new Vector3(0f,0f,120f);
		gamemenu.GetComponent<gamemenu>().changeMaps();
		gamemenu.GetComponent<gamemenu>().menuactive=false;
		
		gamemenu.GetComponent<gamemenu>().resumeAudio();
	}
	
	void Update () {
		
	}
}
