/*
 * Closes the journal on click. The i flag keeps a second click from starting another close while
 * one is running, and input is deactivated before the close starts.
 */
using System.Collections;
using UnityEngine;

public class journalCloser : MonoBehaviour {
    public JournalOpener journalhandler;
    int i;

    IEnumerator OnMouseDown() {
        if (i == 0) {
            i = 1;
            Inputhandler.activated = false;
            yield return StartCoroutine(journalhandler.closebook());
            i = 0;
        }
    }
}
