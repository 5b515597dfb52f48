/*
 * A clickable scene object. doActions may lock it as the spell target, then runs each
 * ObjectAction's doit in array order, waiting for each to finish. SceneInit calls onFirstEntry
 * only on its first call and onEachEntry on every call. showName shows objectName at the object or
 * at an optional anchor.
 */
using System.Collections;
using UnityEngine;

public class interactable : MonoBehaviour {
    public ObjectTextScript text;
    public string objectName;
    public ObjectAction[] ActionsOnClick;
    public spellHandler spells;
    public bool nameToTarget = true;
    public Transform OptionalNamePos;
    bool firstEntryForThisScene = true;

    public void Start() {
        this.spells = GameObject.Find("invis static").GetComponent<spellHandler>();
    }
    public IEnumerator doActions() {
        if (nameToTarget) {
            // The display name goes to the target text, while the GameObject name becomes the lock
            // key that castSpell compares with each hook-up's object name.
            string showname = gameObject.GetComponent<interactable>().objectName;
            spells.lockObject(showname, name, gameObject);
        }
        foreach (ObjectAction action in ActionsOnClick) {
            yield return StartCoroutine(action.doit());
        }
    }

    public void SceneInit() {
        if (firstEntryForThisScene) {
            foreach (ObjectAction action in ActionsOnClick) {
                action.onFirstEntry();
            }
            firstEntryForThisScene = false;
        }
        foreach (ObjectAction action in ActionsOnClick) {
            action.onEachEntry();
        }
    }
    void updateSprite(Texture2D newSprite) {
        gameObject.renderer.material.mainTexture = newSprite;
    }

    public void showName(float timeBeforeFade) {
        // Uses the object's own position when no name anchor is set.
        if (OptionalNamePos == null) {
            text.showName(timeBeforeFade, objectName, transform.position);
        } else {
            text.showName(timeBeforeFade, objectName, OptionalNamePos.position);
        }

    }
}
