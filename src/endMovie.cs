/*
 * Plays the closing sequence as soon as the scene starts. movie runs the berg rise, this object's
 * rise and the music fade-in side by side, fades the black screen out, waits six seconds, fades
 * the logo in and starts the credits. PullCreditsUp ends the scene by speeding up the
 * creditssplash animation and loading startmenu.
 */
using UnityEngine;
using System.Collections;

public class endMovie : MonoBehaviour {

	public Renderer blackscreen;
	public GameObject berg;
	public float BergTime;
	public float PullUpTime;
	public float distance;
	public float distanceOlav;

	public AudioSource Source;

	public GameObject logo; 

	public GameObject[] credits;
	public float PullUpTimeCredits;
	public float distanceCredits;


	// Use this for initialization
	public void Start () {
		StartCoroutine(movie());
	}

	public IEnumerator movie(){

		//putt pingvin ned
		StartCoroutine(BergAnim());

		//putt olav opp
		StartCoroutine(PullUp());

		
		//musikk på
		StartCoroutine(musicOn());

		//ta ned blacscreen
		int kans = 100;
		// Alpha goes from 1.00 down to 0.01 in 100 steps of 0.03 seconds, about three seconds, and
		// stays at 0.01.
		while(kans>0){
			float alpha = kans*0.01f;
			Color turninvis = new Color(0f,0f,0f, alpha );
			blackscreen.renderer.material.color = turninvis;
			yield return new WaitForSeconds(0.03f);
			kans--;
		}

		//vent 6 sek
		yield return new WaitForSeconds(6f);

		//vis logo

		yield return StartCoroutine(showLogo());
		

		//putt credits opp

		StartCoroutine(PullCreditsUp());


	}

	private IEnumerator  musicOn(){

		float k = 0f;

		// Volume rises by 0.01 every 0.1 seconds up to about 0.5, so the fade-in takes about five
		// seconds.
		while(k<0.5f){
			Source.volume = k;
			k+=0.01f;
			yield return new WaitForSeconds(0.1f);
		}
	}


	private IEnumerator BergAnim(){

		
		Vector3 startPos = berg.transform.position;
		Vector3 newPos = new Vector3 (startPos.x, startPos.y+distance, startPos.z);
		float t = 0;
		while(t<1f){
			// t grows by frame time over BergTime, so the move lasts about BergTime seconds; Lerp
			// clamps t if the last step passes 1.
			t += Time.deltaTime/BergTime;
			berg.transform.position = Vector3.Lerp (startPos, newPos, t) ;
			yield return new WaitForSeconds(0.0f);
		}
	}

	private IEnumerator PullUp(){
		
		
		Vector3 startPos = transform.position;
		Vector3 newPos = new Vector3 (startPos.x, startPos.y+distanceOlav, startPos.z);
		float k = 0;
		while(k<1f){
			k += Time.deltaTime/PullUpTime;
			transform.position = Vector3.Lerp (startPos, newPos, k) ;
			yield return new WaitForSeconds(0.0f);
		}
	}

	private IEnumerator showLogo(){

		int kans = 0;
		while(kans<100){
			// Dividing by 99 makes the last step, kans = 99, reach alpha 1 exactly.
			float alpha = kans/99f;
			Color turnvis = new Color(1f,1f,1f, alpha );
			logo.renderer.material.color = turnvis;
			yield return new WaitForSeconds(0.03f);
			kans++;
		}
		yield return new WaitForSeconds(2f);
	}

	private IEnumerator PullCreditsUp(){
		foreach(GameObject obj in credits){
			StartCoroutine(doPullUp(obj));
		}
		// Waits two seconds past the credits' travel time, then raises the splash FPS from 6 to 49
		// over 4.4 seconds.
		yield return new WaitForSeconds(PullUpTimeCredits + 2);

		int i = 6;
		while(i<50){
			GameObject.Find("creditssplash").GetComponent<heartAnimation>().FPS = i;
			yield return new WaitForSeconds(0.1f);
			i++;
		}
		yield return new WaitForSeconds(1);

		Application.LoadLevel("startmenu");
		
	}

	public IEnumerator doPullUp(GameObject obj){
		
		
		Vector3 startPos = obj.transform.position;
		Vector3 newPos = new Vector3 (startPos.x, startPos.y+distanceCredits, startPos.z);
		float k = 0;
		while(k<1f){
			k += Time.deltaTime/PullUpTimeCredits;
			obj.transform.position = Vector3.Lerp (startPos, newPos, k) ;
			yield return new WaitForSeconds(0.0f);
		}
	}

}
