/*
 * Replaces the walkable maps held by pathing and helper with the new textures.
 */
using UnityEngine;
using System.Collections;

public class changeWalkablemapAction : ObjectAction {
	
	public Texture2D newWalkableMap;
	public Texture2D newPathfindingMap;
	public Helper helper;
	public Pathing pathing;
	public int i;

	public override IEnumerator doit(){

		if(gameObject.tag == "river"){
			// On a river i starts at 0 and becomes 1 after the first swap, so later calls do
			// nothing; changeInterActablemapAction reads this value.
			if (i == 0) {
				pathing.walkable = newPathfindingMap;
				helper.walkable = newWalkableMap;
				i= 1;
				yield return null;
			}
		}
		else{
			pathing.walkable = newPathfindingMap;
			helper.walkable = newWalkableMap;

			yield return null;
		}


	}

	public override void onFirstEntry(){
		
	}
	
	public override void onEachEntry(){
		
	}
	
}
