/*
 * Walks the player to savePosition when it is farther than range from this object, then turns the
 * player's sprite to face this object; doit waits for both steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class walkToActionHallEntry : ObjectAction {

	public Helper helper;
	public Pathing pathing;
	public int range;
	public Transform savePosition;
	public bool LookToObject = true;

	public override IEnumerator doit (){
		Debug.Log ("hallentrypath");
		yield return StartCoroutine(hallentry ());

		yield return new WaitForSeconds(0);
		
	}

	public override void onFirstEntry(){
		
	}
	
	public IEnumerator hallentry() {
		GameObject player = GameObject.Find ("Player");
		Transform playerpos = player.GetComponent<Transform>();

		PlayerScript PS = player.GetComponent<PlayerScript> ();
		
		// Within range the walk is skipped and only the facing turn happens.
		if (Vector3.Distance (playerpos.position, transform.position) > range) {
			
			int selectedx = helper.UnityToFullSizePixelX (savePosition.position.x);
			int selectedy = helper.UnityToFullSizePixelY(savePosition.position.y);
			
			int currentx = helper.UnityToFullSizePixelX(playerpos.position.x); 
			int currenty = helper.UnityToFullSizePixelY(playerpos.position.y); 
			
			List<Vector2> Path = pathing.pathing(selectedx , selectedy, currentx, currenty);
					
				// followPath is awaited, so the facing step below runs only after the walk ends.
				yield return StartCoroutine( PS.followPath(Path));
		}


		// A texture scale of -1 on x mirrors the sprite: the player stays unmirrored when left of
		// this object and is mirrored when level with or right of it.
		if(playerpos.position.x < transform.position.x){
			player.renderer.material.SetTextureScale ("_MainTex", new Vector2 (1, 1));
		} else {
			player.renderer.material.SetTextureScale ("_MainTex", new Vector2 (-1, 1));
		}

	}

	
	public override void onEachEntry(){
		
	}
}
