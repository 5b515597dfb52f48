/*
 * On first entry registers doActions with spells as the hook for spellname under this object's
 * name; doit only sets whether spells applies its effect. doActions adds the spell to the journal
 * and runs each ActionsOnClick action in order, calling onFirstEntry before awaiting its doit.
 */
using UnityEngine;
using System.Collections;

public class waitForSpellAction : ObjectAction {

	public string spellname;
	public spellHandler spells;
	public ObjectAction[] ActionsOnClick;
	public Journal journal;
	public bool doEffect = true;
	

	

	public IEnumerator doActions(){
		journal = GameObject.Find("bigJournal").GetComponent<Journal>();
			journal.addspell(spellname, spells.spellToSeq(spellname), spells.oppositeSpell(spellname));
		Debug.Log("doin it in WaitForSpellAction");

		foreach(ObjectAction action in ActionsOnClick) {
			action.onFirstEntry();
			yield return StartCoroutine(action.doit());
			
		}
	}
	
	public override IEnumerator doit (){
		journal = GameObject.Find("bigJournal").GetComponent<Journal>();

		if(doEffect){
			spells.doEffect = true;
		} else {
			spells.doEffect = false;
		}
	
		yield return new WaitForSeconds(0);


		
	}

	public override void onFirstEntry(){
		spells.addSpellHookUp(spellname, name, new spellHookUp(doActions));
	}
	
	public override void onEachEntry(){
		
	}
}
