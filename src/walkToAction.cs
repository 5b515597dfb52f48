/*
 * generatePath plans a path to savePosition when the player is farther than range from this
 * object, and returns null when the player is within range. Both positions are converted from
 * world units to full-size bitmap pixels before pathing.pathing is called. doit does nothing, so
 * only callers of generatePath use the path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class walkToAction : ObjectAction {

public Helper helper;
public Pathing pathing;
public int range;
public Transform savePosition;
		
		

    public override IEnumerator doit () {
	
		yield return new WaitForSeconds(0);
	
	}
	public List <Vector2> generatePath(){
		Debug.Log ("Starting to move with walktoaction");
		Transform playerpos = GameObject.Find ("Player").GetComponent<Transform>();
		
		// Distance is measured to this object, while the path leads to savePosition.
		if(Vector3.Distance(playerpos.position, transform.position) > range){
			
			// With Helper's conversion, world x = 0 maps to (0 + 160) * 6 = 960 and world y = 0 to
			// (0 + 90) * 6 - 80 = 460.
			int selectedx = helper.UnityToFullSizePixelX(savePosition.position.x);
			int selectedy = helper.UnityToFullSizePixelY(savePosition.position.y);
			
			int currentx = helper.UnityToFullSizePixelX(playerpos.position.x); 
			int currenty = helper.UnityToFullSizePixelY(playerpos.position.y); 
			
			// The target coordinates come before the player's in this call.
			List<Vector2> Path = pathing.pathing(selectedx , selectedy, currentx, currenty);

			return Path;
		}
		return null;
	}
	
	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
