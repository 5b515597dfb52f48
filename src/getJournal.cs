/*
 * On use, makes this object transparent, sets the objects' maxGreyScale to zero and activates the
 * journal object.
 */
using System.Collections;
using UnityEngine;

public class getJournal : ObjectAction {
    public Objects objects;
    public GameObject Journal;
    public Color invis = new Color(1.0f, 1.0f, 1.0f, 0.0f);

    public override IEnumerator doit() {
        renderer.material.color = invis;
        objects.maxGreyScale = 0;
        Journal.SetActive(true);
        yield return new WaitForSeconds(0f);
    }
    public override void onFirstEntry() {
    }
    public override void onEachEntry() {
    }
}
