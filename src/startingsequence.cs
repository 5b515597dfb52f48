/*
 * Runs a scene's opening: Start launches a fade-in and, separately, the journal drop. After two
 * seconds the fade starts the wake-up frames once and lowers the black screen's alpha over ten
 * seconds. The frames lead into a spoken line above the player, after which the walkable,
 * pathfinding and interaction maps are replaced. Eight seconds in, the journal's animation plays,
 * and Update waits for it to end to play a sound and give the journal its on-ground texture.
 */
using UnityEngine;
using System.Collections;

public class startingsequence : MonoBehaviour {
	
	public float FPS = 6;
	public bool cavewakeup = true; 
	public GameObject blackscreen;
	public Texture2D[] Frames;
	public Renderer objectToAnimate;
	public float talkLength = 2f;
	public Texture2D newWalkableMap;
	public Texture2D newPathfindingMap;
	public Helper helper;
	public Pathing pathing;
	public GameObject Journal;
	public bool journalanimation;
	public Texture2D onGround;
	public Objects objs;
	public Texture2D newInteractableMap;

	public ObjectTextScript textobject;
	public string sentence;

	public AudioClip sound;
	public AudioSource Source;

	public AudioClip journalsound;
	public AudioSource journalSource;



		public void Start () {
		StartCoroutine(fadestart());
		StartCoroutine(animatefall());
	}
	private IEnumerator fadestart() {
		yield return new WaitForSeconds(2);
		
		// cavewakeup is cleared so the wake-up frames run only once for this component.
		if(cavewakeup){
			StartCoroutine(animate());
			cavewakeup = false;
		}
		
		for (int i = 100; i > 0 ; i--)
		{
			Debug.Log(i);
			float alpha = i*0.01f; 
			Color turninvis = new Color(0,0,0, alpha );
			blackscreen.renderer.material.color = turninvis;
			yield return new WaitForSeconds(.1f);
		}
		blackscreen.SetActive(false);
		
		
		
	}
	
	private IEnumerator animate() {
		
		foreach(Texture2D frame in Frames) {
			
			updateSprite(frame);
			yield return new WaitForSeconds(1/FPS);
		
		}
		yield return new WaitForSeconds(1);
		yield return StartCoroutine(talk());
		StartCoroutine(walkable());
		StartCoroutine("interactable");
	}
	
	
	private void updateSprite(Texture2D newSprite) {
		objectToAnimate.material.mainTexture = newSprite;
		
	}
	
	public IEnumerator walkable(){
		pathing.walkable = newPathfindingMap;
		helper.walkable = newWalkableMap; 
		yield return null;
	}

	public IEnumerator animatefall() {
		
		yield return new WaitForSeconds(8);
		
		Journal.animation.Play ();
		journalanimation = true;
		
	}
	public void Update (){
		// journalanimation is set by animatefall and cleared here, so the sound and texture change
		// happen once, on the first frame after the animation stops.
		if(journalanimation && !Journal.animation.isPlaying){
			journalanimation = false;
				journalSource.PlayOneShot(journalsound , 0.4f); 
			Journal.renderer.material.mainTexture = onGround;


			
		}

	}

	public IEnumerator interactable(){
		objs.interactBitmap = newInteractableMap;
		
		yield return null;
	}

	public IEnumerator talk(){

		// Both the text position and, below, the audio source come from the object named "Player";
		// the text sits 24 units above it.
		Vector3 Playerposition = GameObject.Find ("Player").transform.position + new Vector3(0, 24, 0);
		textobject.showName(talkLength, sentence, Playerposition);

		if(sound != null){
			
			Source = GameObject.Find ("Player").GetComponent<AudioSource>();
			Source.PlayOneShot(sound , 0.8f); 
			
		}

		// Waiting talkLength keeps animate from swapping the maps until the line has been shown
		// for its full length.
		yield return new WaitForSeconds(talkLength);
	}
}
