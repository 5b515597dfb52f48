/*
 * Adds the spell named spellname to the journal and plays its melody, either at melodyPosition or,
 * when that is unset, at this object; doit waits until the melody finishes.
 */
using UnityEngine;
using System.Collections;

public class giveMelodyAction : ObjectAction {

	public Transform melodyPosition;
	public spellHandler spells;
	public Journal journal;
	public string spellname;
	
	
	public override IEnumerator doit (){
		
		
		journal.addspell(spellname, spells.spellToSeq(spellname), spells.oppositeSpell(spellname));
			
			if (melodyPosition == null){
				string soundSequence = spells.spellToSeq(spellname);
				// The melody is shifted 10 units along -z, unlike the -1 used by the forest
				// actions.
				Vector3 animationLocation = transform.position + new Vector3(0,0,-10);
				yield return StartCoroutine(spells.play(soundSequence,animationLocation));
			} else {
				string soundSequence = spells.spellToSeq(spellname);
				Vector3 melodyLocation = melodyPosition.transform.position + new Vector3(0,0,-10);
				yield return StartCoroutine(spells.play(soundSequence,melodyLocation));
			}
			
	}

	public override void onFirstEntry(){
		
	}
	public override void onEachEntry(){
		
	}
}
