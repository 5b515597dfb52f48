/*
 * Base for player commands: a subclass runs start as a coroutine and sets finished at its end.
 * While interruptable holds, interrupt stops the player and marks the command finished, and done
 * removes this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class Command : MonoBehaviour {
    protected PlayerScript playerScript;
    protected List<Vector2> Path;
    public bool interruptable = true;
    public bool finished;
    public bool interrupted;
    public abstract IEnumerator start();
    public void interrupt() {
        if (interruptable) {
            interrupted = true;
            playerScript.interrupt();
            finished = true;
        }
    }
    public void done() {
        Destroy(this);
    }
}
