/*
 * Button that opens or closes the pause menu on mouse release, repeating gamemenu's Escape
 * handling step by step on Gamemenu, with a hover texture and a hover sound once per entry.
 */
using UnityEngine;

public class menubutton : MonoBehaviour {

	public Texture2D hovertex;
	public Texture2D normaltex;
	public gamemenu Gamemenu;

	public GameObject[] menuButtons;
	public GameObject[] exitButtons;

	public AudioClip click;
	public AudioClip hover;
	
	public int i;
	
	public void OnMouseOver(){
		renderer.material.mainTexture = hovertex;
		
		if(i ==0){
			i=1;
			audio.PlayOneShot(hover, 1f);
		}
	}
	
	public void OnMouseExit(){
		renderer.material.mainTexture = normaltex;
		i=0;

	}
	
	
	public void OnMouseUp () {
		if (Gamemenu.menuactive==false){
			
			// changeMaps is called before menuactive flips, so it saves the maps when opening and
			// restores them when closing.
			Gamemenu.changeMaps();
			Time.timeScale = 0;
			Gamemenu.gameObject.transform.position += new Vector3(0f,0f,120f);
			Gamemenu.menuactive = true;
			
			foreach(AudioSource source in Gamemenu.GameMusicSource){
				source.Pause();
			}
			
			
		}
		else{
			
			Gamemenu.changeMaps();
			Time.timeScale = 1;
			Gamemenu.gameObject.transform.position -= new Vector3(0f,0f,120f);
			Gamemenu.menuactive = false;
			
			Gamemenu.resumeAudio();
			
			
			// Closing also resets the layout: exit buttons back to z 25, menu buttons to z -5.
			foreach(GameObject exitbutton in exitButtons){
				exitbutton.transform.localPosition = new Vector3(exitbutton.transform.localPosition.x, exitbutton.transform.localPosition.y , 25f);
			}
			
			foreach(GameObject menubutton in menuButtons){
				
				menubutton.transform.localPosition = new Vector3(menubutton.transform.localPosition.x, menubutton.transform.localPosition.y , -5f);
			}
			
		}
	}
}
