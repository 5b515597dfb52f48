/*
 * Toggles the pause menu on Escape. Opening saves and blanks the current scene's pathing, walk and
 * interaction maps, freezes time, moves this object 120 units along z and pauses the music.
 * Closing undoes each step and resets the button layout. menubutton and continuebutton repeat the
 * same sequence, so all three must stay in step.
 */
using UnityEngine;

public class gamemenu : MonoBehaviour {
	
	public bool menuactive;
	public GameObject camera;
	public GameObject currentscene;
	public GameObject scenehandler;
	
	public Texture2D black;
	public Texture2D white;
	
	public Texture2D savePathing;
	public Texture2D saveWalk;
	public Texture2D saveInt;
	
	public GameObject[] menuButtons;
	public GameObject[] exitButtons;
	
	public AudioSource[] GameMusicSource;
	
	void Update () {

		if (Input.GetKeyDown ("escape")){

			if (menuactive==false){

				
				// changeMaps must run before menuactive changes, because it chooses between saving
				// and restoring from the current value.
				changeMaps();
				Time.timeScale = 0;
				gameObject.transform.position += new Vector3(0f,0f,120f);
				menuactive = true;
				
				foreach(AudioSource source in GameMusicSource){
					source.Pause();
				}
				

			}
			else{
				changeMaps();
				Time.timeScale = 1;
				gameObject.transform.position -= new Vector3(0f,0f,120f);
				menuactive = false;
				
				resumeAudio();
				
				foreach(GameObject exitbutton in exitButtons){
					exitbutton.transform.localPosition = new Vector3(exitbutton.transform.localPosition.x, exitbutton.transform.localPosition.y , 25f);
				}
				
				foreach(GameObject menubutton in menuButtons){
					menubutton.transform.localPosition = new Vector3(menubutton.transform.localPosition.x, menubutton.transform.localPosition.y , -5f);
				}
			}
			
		}
		
	}
	
	public void resumeAudio(){
		foreach(AudioSource source in GameMusicSource){
			source.Play();
		}
	}
	
	public void changeMaps(){
		
		// Saving records currentScene, puts white in both walkable maps and black in the
		// interaction map while the menu is open, and the restore writes back to that same scene.
		if(menuactive==false){
			currentscene = camera.GetComponent<Inputhandler> ().currentScene;
			savePathing = currentscene.GetComponentInChildren<Pathing> ().walkable;
			currentscene.GetComponentInChildren<Pathing> ().walkable = white;
			
			saveWalk = currentscene.GetComponentInChildren<Helper> ().walkable;
			currentscene.GetComponentInChildren<Helper> ().walkable = white;

			saveInt = currentscene.GetComponentInChildren<Objects> ().interactBitmap;
			currentscene.GetComponentInChildren<Objects> ().interactBitmap = black;
		}
		else{
			currentscene.GetComponentInChildren<Pathing> ().walkable = savePathing;
			currentscene.GetComponentInChildren<Helper> ().walkable = saveWalk;
			currentscene.GetComponentInChildren<Objects> ().interactBitmap = saveInt;
		}		
	}
}
