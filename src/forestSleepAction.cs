/*
 * Fades a black screen in and, partway through, teaches the sleep spell and swaps the walkable and
 * pathfinding maps. At step 10 of the fade it starts the melody and the map swap as separate
 * coroutines, so both happen while the screen darkens.
 */
using UnityEngine;
using System.Collections;

public class forestSleepAction : ObjectAction {

	public float wait;
	public GameObject blackscreen;
	public Transform melodyPosition;
	public spellHandler spells;
	public Journal journal;
	public Texture2D newWalkableMap;
	public Texture2D newPathfindingMap;
	public Helper helper;
	public Pathing pathing;


	public override IEnumerator doit (){
		yield return new WaitForSeconds(wait);
		blackscreen.SetActive(true);


		// Alpha rises by 0.03 every 0.1 s and passes 1 at i = 34 (0.03 * 34 = 1.02), so the screen
		// is fully black after about 3.4 s and stays so for the rest of the loop.
		for (int i = 0; i < 100 ; i++)
				{
			Color turntoblack = new Color(0,0,0,.03f*i);
			blackscreen.renderer.material.color = turntoblack;
			if (i == 10){
				StartCoroutine(givemelodysleep());
				StartCoroutine(walkable());
			} 
			yield return new WaitForSeconds(.1f);
				}



	}

	IEnumerator givemelodysleep(){
		Debug.Log ("startingcoroutine givemelodysleep");
		journal.addspell("sleep", spells.spellToSeq("sleep"), spells.oppositeSpell("sleep"));
				// Without melodyPosition the melody plays at this object, shifted by -1 on z.
				if (melodyPosition == null){
					string soundSequence = spells.spellToSeq("sleep");
					Vector3 animationLocation = transform.position + new Vector3(0,0,-1);
					yield return StartCoroutine(spells.play(soundSequence,animationLocation));
				} else {
					string soundSequence = spells.spellToSeq("sleep");
					Vector3 melodyLocation = melodyPosition.transform.position + new Vector3(0,0,-1);
					yield return StartCoroutine(spells.play(soundSequence,melodyLocation));
				}
		
	}


	/// <summary>
	/// Pathing then plans on the new pathfinding map and helper.checkbitmaps reads the new walkable
	/// map, which changes where the player can walk.
	/// </summary>
	public IEnumerator walkable(){
		pathing.walkable = newPathfindingMap;
		helper.walkable = newWalkableMap; 
		yield return null;
	}


	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
