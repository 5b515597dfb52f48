/*
 * Opens and closes the large journal view. Clicking the small book turns off Inputhandler clicks
 * and marks the spells as seen by swapping the small book's sprite. It then brings the big book
 * forward on z, hides the small one, plays the page animation, and fades in the spell slots and
 * then the exit button. closebook runs the reverse and turns clicks back on. Journal calls
 * newSpells to show the new-spells sprite on the small book.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JournalOpener : MonoBehaviour {
	public Transform bigJournalpos;
	public Transform smallJournalpos;
	public Journal journal;
	private bool bigJournalopened;
	public Texture2D[] openanim;
	public Texture2D newSpellz;
	public Texture2D oldSpellz;
	public Material[] bookSpace;
	public Material exitbutton;
	public Texture2D emptyslot;

	//journalsound
	public AudioClip journalsound;
	public AudioClip journalclosesound;
	public AudioSource journalSource;

	public void newSpells(){
		updateSpriteForSmallBook (newSpellz);
	}

	void OnMouseDown(){
		Inputhandler.activated = false;
		StartCoroutine (openbook ());

	}

	IEnumerator openbook(){
		updateSpriteForSmallBook (oldSpellz);
		bigJournalopened = true;
		bigJournalpos.position = new Vector3 (bigJournalpos.position.x, bigJournalpos.position.y, 20);
		smallJournalpos.position = new Vector3 (smallJournalpos.position.x, smallJournalpos.position.y, -500);
		yield return StartCoroutine(openBookAnimation ());
		journal.opened ();
	}
	public IEnumerator closebook(){
		yield return StartCoroutine (closeBookAnimation ());
		bigJournalpos.position = new Vector3 (bigJournalpos.position.x, bigJournalpos.position.y, -500);
		smallJournalpos.position = new Vector3 (smallJournalpos.position.x, smallJournalpos.position.y, 30);
		bigJournalopened = false;
		Inputhandler.activated = true;
	}

	IEnumerator closeBookAnimation(){
		// The exit button's alpha steps from 1.0 down to 0.0 over six steps, then the slots fade
		// from 1.0 to 0.0 in eleven steps of 0.1.
		for (int i =0; i<6; i++) {
			Color color = new Color (1, 1, 1, 1.0f-i*0.2f);
			exitbutton.color=color;
			yield return new WaitForSeconds(0.1f);
				}
		for (int i =0; i<=10; i++) {
			Color color = new Color (1, 1, 1, 1.0f-i*0.1f);
			foreach (Material mat in bookSpace) {	
				mat.color=color;
			}
			yield return new WaitForSeconds(0.1f);
		}
		journalSource.PlayOneShot (journalclosesound, 0.7f);
		// Plays openanim backwards from index 7, so openanim needs at least eight frames.
		for (int i = 0; i<8; i++) {
			updateSpriteForBigBook (openanim [7-i]);
			
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	IEnumerator openBookAnimation(){
		foreach (Material mat in bookSpace) {	
		mat.color=Color.clear;
	}
	exitbutton.color=Color.clear;
	journalSource.PlayOneShot (journalsound, 0.4f);
	foreach (Texture2D sprite in openanim) {
			updateSpriteForBigBook (sprite);
			yield return new WaitForSeconds(0.1f);
		}
		// The slot alpha goes 0, 0.2 … 1.0 after the page frames finish, and only then does the
		// exit button fade in the same way.
		for (int i =0; i<6; i++) {
			Color color = new Color (1, 1, 1, i*0.2f);
			foreach (Material mat in bookSpace) {	
				mat.color=color;
			}
			yield return new WaitForSeconds(0.1f);
		}
		for (int i =0; i<6; i++) {
			Color color = new Color (1, 1, 1, i*0.2f);
			exitbutton.color=color;
			yield return new WaitForSeconds(0.1f);
		}
	}


	IEnumerator hideJournal(int x, int y, int type){
		yield return new WaitForSeconds(0f);
	}

	void updateSpriteForBigBook(Texture2D newSprite) {
		bigJournalpos.renderer.material.mainTexture = newSprite;
	}
	void updateSpriteForSmallBook(Texture2D newSprite){
		smallJournalpos.renderer.material.mainTexture = newSprite;
	}

	/// <summary>
	/// Every slot starts with the empty texture until Journal assigns a spell picture to it.
	/// </summary>
	void Start(){
		foreach (Material pos in bookSpace) {
			pos.mainTexture=emptyslot;
		}
	}
}
