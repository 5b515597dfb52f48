/*
 * Pause-menu button with a hover color and a hover sound that plays once per mouse entry. A button
 * tagged exitbutton swaps which set of buttons is shown; any other restarts time and loads
 * startmenu.
 */
using UnityEngine;

public class exitbutton : MonoBehaviour {

	public AudioClip click;
	public AudioClip hover;
	
	public GameObject[] menuButtons;
	public GameObject[] exitButtons;
	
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

		// Exit buttons move to z -5 and menu buttons to z 25, the reverse of the layout that
		// continuebutton and gamemenu set.
		if(gameObject.tag=="exitbutton"){

			foreach(GameObject exitbutton in exitButtons){
				exitbutton.transform.localPosition = new Vector3(exitbutton.transform.localPosition.x, exitbutton.transform.localPosition.y , -5f);
		}
		
		foreach(GameObject menubutton in menuButtons){
			menubutton.transform.localPosition = new Vector3(menubutton.transform.localPosition.x, menubutton.transform.localPosition.y , 25f);
		}
		}

		else{
			Time.timeScale = 1;
			Application.LoadLevel("startmenu");
		}

	}
}
