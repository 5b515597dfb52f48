/*
 * Crossfades to Clip on whichever of the two sources has no clip. In parallel, after time seconds
 * it shows BLACK, waits levelWait, fades both sources down and loads endcutscene.
 */
using UnityEngine;
using System.Collections;

public class endingMusic : ObjectAction {

	public AudioSource Source1;
	public AudioSource Source2;
	public AudioClip Clip;

	public GameObject BLACK;

	public float levelWait;
	public float time;

	public override IEnumerator doit(){

		StartCoroutine(playmusic());
		StartCoroutine(timer());
				
		yield return new WaitForSeconds(0f);

	}

	public IEnumerator playmusic(){
		// If both sources hold a clip, no crossfade happens. Otherwise the free source gains 0.003
		// per step over 100 steps of 0.01 s while the other loses 0.0031, the old clip is cleared,
		// and the new source then keeps rising 0.003 every 0.2 s for 300 steps.
		if(Source1.clip == null){
			Source1.clip = Clip;
			Source1.Play();
			int i = 0;
			while(i<100){
				Source2.volume-=0.0031f;
				Source1.volume+=0.003f;
				yield return new WaitForSeconds(0.01f);
				i++;
			}
			Source2.clip = null;
			int j = 0;
			while(j<300){
				Source1.volume+=0.003f;
				yield return new WaitForSeconds(0.2f);
				j++;
			}
		}
		else if(Source2.clip == null){
			Source2.clip = Clip;
			Source2.Play();
			int k = 0;
			while(k<100){
				Source1.volume-=0.0031f;
				Source2.volume+=0.003f;
				yield return new WaitForSeconds(0.01f);
				k++;
				
			}
			Source1.clip = null;
			int l = 0;
			while(l<300){
				Source2.volume+=0.003f;
				yield return new WaitForSeconds(0.2f);
				l++;
			}
		}

	}

	public IEnumerator timer(){

		yield return new WaitForSeconds(time);

		BLACK.renderer.material.color = new Color(0,0,0,1);
		BLACK.SetActive(true);
		yield return new WaitForSeconds(levelWait);

		int i = 0;
		while(i < 100){

			// 100 steps of 0.015 take 1.5 off each source's volume over about four seconds.
			Source1.volume-=0.015f;
			Source2.volume-=0.015f;
			yield return new WaitForSeconds(0.04f);
			i++;
		}
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("endcutscene");

	}

			
	public override void onFirstEntry(){

	}

	public override void onEachEntry(){

	}

}
