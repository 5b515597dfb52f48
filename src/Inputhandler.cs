/*
 * Turns mouse clicks into player commands and moves the game between scenes. OnMouseUp converts
 * the pointer to full-size pixel coordinates and starts handleclick. handleclick asks the scene's
 * Helper for a click type, runs and discards any queued click hook-ups, then builds a walk,
 * scene-change or object-use command component on CommandHolder and runs it. sceneChange
 * crossfades the music behind a black screen, swaps which scene sits at the origin, and re-points
 * helper, pathing, neighbors and objects at the new scene's components. The static activated flag
 * gates all clicks, and dontinterrupt blocks new commands while a scene change runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Inputhandler : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it; JournalOpener sets it to false while the journal is
	/// open.
	/// </summary>
	public static bool activated = true;
	public int bitmapSizeX = 1920;
	public int bitmapSizeY = 1080;
	public GameObject CommandHolder;
	public Neighbors neighbors;
	public Helper helper;
	public Pathing pathing;
	public Camera cam;
	public Objects objects;
	public spellHandler spells;
	public GameObject currentScene;
	public GUITexture clickLayer;
	public Transform playerpos;
	public PlayerScript playerScript;
	int test = 0;
	/// <summary>
	/// One-shot callbacks: handleclick runs them in order on the next qualifying click and removes
	/// each one after it finishes.
	/// </summary>
	private List<clickHookUp> hookUps = new List<clickHookUp>();
	public static bool luteFound = false;
	public void addClickHookUp(clickHookUp newHookup){
		Debug.Log ("hookup added" + newHookup);
		hookUps.Add (newHookup);
	}
	private Command command;
	public static bool wieldingLute = false;
	
	public bool isBusy(){
		return command != null && !command.finished;
	}
	IEnumerator handleclick(int selectedx, int selectedy){
		Debug.Log ("Start Handling a click");
		// Type 0 ends handling at once. Types 4, 1 and 2 choose a scene change, a walk or an
		// object use below, and any other non-zero value creates no new command.
		int type = helper.checkbitmaps(selectedx, selectedy);
		if (type != 0 && !dontinterrupt) {
			// The running command is interrupted first, but a new command is created only if the
			// old one is null or finished afterwards; otherwise the click is dropped.
			if (command != null && command.interruptable) {
				command.interrupt ();
				Debug.Log ("rupted previous command");
			}
			if (command == null || command.finished) {
				if (command != null) {
					command.done ();
				}
				Debug.Log ("creating new command");
				// Each hook-up is awaited and then removed, so it sees exactly one click; type
				// does not change inside this loop.
				while (hookUps.Count > 0 && type > 0) {
					Debug.Log ("Calling a Hookup");
					
					yield return StartCoroutine (hookUps [0].Invoke (selectedx, selectedy, type));
					hookUps.Remove (hookUps [0]);
				}

				if (type == 4) {
					int currentx = helper.UnityToFullSizePixelX (playerpos.position.x);
					int currenty = helper.UnityToFullSizePixelY (playerpos.position.y);
					// The index selects matching entries from both Neighbors arrays, so those
					// arrays must keep the same length and order.
					int sceneindex = helper.getNextSceneIndex (selectedx, selectedy);
					GameObject nextScene = neighbors.neigborScenes [sceneindex];
					Transform startPos = neighbors.neighborScenesStartPositions [sceneindex];
					// Pathing takes the target first and the player position second; a null result
					// means there is no route, and no command is made.
					List<Vector2> Path = pathing.pathing (selectedx, selectedy, currentx, currenty);
					if (Path != null) {
						SceneChangeCommand c1 = CommandHolder.AddComponent ("SceneChangeCommand") as SceneChangeCommand;
						c1.init (playerScript, Path, nextScene, startPos, this);
						command = c1;
					}
				} else if (type == 1) {
					int currentx = helper.UnityToFullSizePixelX (playerpos.position.x);
					int currenty = helper.UnityToFullSizePixelY (playerpos.position.y);
					List<Vector2> Path = pathing.pathing (selectedx, selectedy, currentx, currenty);
					if (Path != null) {
						WalkCommand c1 = CommandHolder.AddComponent ("WalkCommand") as WalkCommand;
						c1.init (playerScript, Path);
						command = c1;
					}
				} else if (type == 2) {
					// This can be -1, and that value is passed unchanged to ObjectUseCommand.
					int objectnumber = objects.getObjectAtPosition (selectedx, selectedy);
					ObjectUseCommand c1 = CommandHolder.AddComponent ("ObjectUseCommand") as ObjectUseCommand;
					c1.init (playerScript, objects, objectnumber);
					command = c1;
				}
				Debug.Log ("Starting a command");
				// If the path was null, command still holds the previous, finished command, which
				// is not started again.
				if (isBusy ()) yield return StartCoroutine (command.start ());
			}
		}
	}
	
	void OnMouseUp(){
		if (activated) {
			int pointedx = helper.currentPixelToFullSizePixel (Input.mousePosition.x);
			int pointedy = helper.currentPixelToFullSizePixel (Input.mousePosition.y);
			// Clicks whose full-size x is below 540 and whose y is below 160 are ignored.
			if (pointedx >= 540 || pointedy >= 160) {
				StartCoroutine (handleclick (pointedx, pointedy));
			}
		}
	}
	
	public bool dontinterrupt = false;
	public GameObject blackscreen;
	public IEnumerator sceneChange(GameObject nextscene, Transform startPos){
		// Set first so that clicks arriving during the music fade and the scene swap start no
		// command.
		dontinterrupt = true;
		yield return StartCoroutine(changeMusic(nextscene));
		// Not awaited. Its first step sets the alpha to 1 before yielding, so the swap below
		// happens behind an opaque screen, which then fades out over 100 steps.
		StartCoroutine(blackScreenDown()); 
		// The old scene is parked far along z rather than disabled.
		currentScene.transform.position = new Vector3 (0, 0, -5000);

		// Components are found by hierarchy paths built from the scene's name, so the scene
		// handler and Objects children must keep these exact names.
		helper = GameObject.Find ("/" + nextscene.name +"/scene handler " + nextscene.name).GetComponent<Helper>();
		pathing = GameObject.Find ("/" + nextscene.name +"/scene handler " + nextscene.name).GetComponent<Pathing> ();
		neighbors = GameObject.Find ("/" + nextscene.name +"/scene handler " + nextscene.name).GetComponent<Neighbors> ();
		objects = GameObject.Find ("/" + nextscene.name +"/Layers/Objects " + nextscene.name).GetComponent<Objects> ();
		GameObject.Find ("Cursor").GetComponent<CursorScript> ().helper = helper;
		GameObject.Find ("Cursor").GetComponent<CursorScript> ().objects = objects;
		GameObject.Find ("Player").GetComponent<PlayerScript> ().helper = helper;
		// The player always gets z 150, whatever the z of startPos.
		playerpos.position = new Vector3 (startPos.position.x, startPos.position.y, 150);
		nextscene.transform.position = new Vector3 (0, 0, 0);
		currentScene = nextscene;
		// This runs after objects has been re-pointed, so it initialises the new scene's
		// interactables.
		objects.initScene();
		spells.unlockObject ();
		dontinterrupt = false;
	}
	
	public AudioClip thisArea, newArea;
	public AudioSource Source1, Source2, newSource, oldSource;
	
	/// <summary>
	/// Whichever source has no clip becomes the new source; if both have clips, the pair chosen
	/// last time is kept. When the two areas' music differs, the screen fades to black before the
	/// new clip plays. Then 100 steps of at least 0.01 s lower the old volume by 0.31 and raise the
	/// new one by 0.30 in total. Clearing the old clip makes that source the free one next time.
	/// When the music is the same, this coroutine does nothing.
	/// </summary>
	IEnumerator changeMusic (GameObject nextscene){
		newArea = GameObject.Find ("/" + nextscene.name +"/scene handler " + nextscene.name).GetComponent<Neighbors> ().sceneMusic;
		thisArea = currentScene.GetComponentInChildren<Neighbors>().sceneMusic;
		if (Source1.clip == null) {
			newSource = Source1;
			oldSource = Source2;
		}else if(Source2.clip == null){
			newSource = Source2;
			oldSource = Source1;
		}
		if (thisArea != newArea) {
			newSource.clip = newArea;
			yield return StartCoroutine(blackScreenUp());
			newSource.Play ();
			int i = 0;
			while (i<100){
				oldSource.volume = oldSource.volume - 0.0031f;
				newSource.volume = newSource.volume + 0.0030f;
				yield return new WaitForSeconds(0.01f);
				i++;
			}
			oldSource.clip = null;
		}

	}
	
	/// <summary>
	/// Sizes the click-catching GUITexture to the camera's pixel width and height, offset by half
	/// of each.
	/// </summary>
	void Start(){
		Rect r = new Rect ();
		r.width = cam.pixelWidth;
		r.height = cam.pixelHeight;
		r.x = cam.pixelWidth / 2;
		r.y = cam.pixelHeight / 2;
		clickLayer.pixelInset = r;
	}
	
	/// <summary>
	/// Alpha rises by 0.03 per step and passes 1.0 at step 34 of 100, so the remaining steps keep
	/// the screen opaque.
	/// </summary>
	IEnumerator blackScreenUp(){
		blackscreen.gameObject.SetActive (true);
		int i = 0;
		while (i <100) {
			Color turntoblack = new Color(0,0,0, 0.03f*i);
			blackscreen.renderer.material.color=turntoblack;
			yield return new WaitForSeconds(0.005f);
			i++;
			
		}
	}
	/// <summary>
	/// Alpha falls from 1.0 by 0.01 per step, and the object is disabled only after the last step.
	/// </summary>
	IEnumerator blackScreenDown(){
		int i = 100;
		while (i >0) {
			float alpha = i*0.01f;
			Color turninvis = new Color(0,0,0, alpha);
			blackscreen.renderer.material.color=turninvis;
			yield return new WaitForSeconds(0.005f);
			i--;
		}
		blackscreen.SetActive (false);
	}

}
