/*
 * Records learned spells and shows each one's picture in the next journal slot. addspell builds a
 * Spell and rejects it if a known spell has the same name or lists it as its opposite. It adds the
 * spell only while guijournal is active; it then fills the next bookSpace material and tells the
 * JournalOpener that there are new spells. knownSpells is static, so all Journal instances share
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Journal : MonoBehaviour {
	public JournalOpener opener;
	public Texture2D[] SpellPictures;
	public Material[] bookSpace;
	/// <summary>
	/// This is the index of the next free bookSpace slot and grows by one per accepted spell, so
	/// bookSpace needs one slot for every spell that can be learned.
	/// </summary>
	private int spellslearned = 0;
	public GameObject guijournal;

	class Spell{
		public string spellname;
		public string castSeq;
		public string opposite;
		public Texture2D picOfSpell;

		public Spell(string spellname, string castSeq, string opposite){
			this.spellname = spellname;
			this.castSeq = castSeq;
			this.opposite = opposite;
		}
		/// <summary>
		/// Not symmetric: it is true when the names match or when this spell's opposite is the
		/// other spell's name. For example, a known "open" whose opposite is "close" makes adding
		/// "close" fail.
		/// </summary>
		public bool equals(Spell otherspell){
			if (spellname == otherspell.spellname || opposite == otherspell.spellname) {
				return true;
			}
			return false;
		}
		public string toString(){
			return "Spell "+spellname + " with cast sequence "+castSeq +"\n";
		}
	}
	static List<Spell> knownSpells = new List<Spell> ();

	public void opened(){
		
	}

	public void addspell(string spellname, string castSeq, string opposite){
		Spell neuerZauberspruch = new Spell (spellname, castSeq, opposite);
		bool ok = true;
		foreach (Spell spell in knownSpells) {
			if (spell.equals(neuerZauberspruch) && guijournal.active) {
				ok = false;
			}
		}
		// Nothing is recorded while guijournal is inactive, not even in knownSpells.
		if (ok && guijournal.active) {
			picinsert(picfinder(neuerZauberspruch));
			knownSpells.Add (neuerZauberspruch);
			opener.newSpells();
		}
	}

	void printSpells(){
		foreach (Spell spell in knownSpells) {
			Debug.Log(spell.toString());
		}
	}

	void picinsert(Texture2D newpic){
		bookSpace [spellslearned++].mainTexture = newpic;
	}

	/// <summary>
	/// Paired names share a picture, such as open and close, which both use index 0. An unknown
	/// name is logged and returns null, so its slot gets no texture.
	/// </summary>
	Texture2D picfinder(Spell spell){
		if (spell.spellname == "open") {
			return SpellPictures[0];
		} else if (spell.spellname == "close") {
			return SpellPictures[0];
		} else if (spell.spellname == "fill") {
			return SpellPictures[1];
		} else if (spell.spellname == "drain") {
			return SpellPictures[1];
		} else if (spell.spellname == "heat") {
			return SpellPictures[2];
		} else if (spell.spellname == "freeze") {
			return SpellPictures[2];
		} else if (spell.spellname == "repair") {
			return SpellPictures[3];
		} else if (spell.spellname == "destroy") {
			return SpellPictures[3];
		} else if (spell.spellname == "heal") {
			return SpellPictures[4];
		} else if (spell.spellname == "poison") {
			return SpellPictures[4];
		} else if (spell.spellname == "sleep") {
			return SpellPictures[5];
		} else if (spell.spellname == "wake") {
			return SpellPictures[5];
		} else {
			Debug.Log("unbekannter zauber soll ins Journal geschrieben werden");
			return null;
		}
	}

}
