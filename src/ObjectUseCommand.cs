/*
 * Walks the player to an interactable object when that object has a walkToAction, then runs the
 * object's click handling unless the walk was interrupted.
 */
using System.Collections;
using UnityEngine;

public class ObjectUseCommand : Command {
    private Objects objects;
    private int objectIndex;
    private interactable currentobject;

    public void init(PlayerScript playerScript, Objects objects, int objectIndex) {
        this.playerScript = playerScript;
        this.objects = objects;
        this.objectIndex = objectIndex;
        walkToAction walkto = objects.objectScripts[objectIndex].GetComponent<walkToAction>();
        // Records the target on the object named Player, found by name rather than through the
        // playerScript argument.
        GameObject.Find("Player").GetComponent<PlayerScript>().currentObj = objects.objectScripts[objectIndex].gameObject;
        if (walkto != null) {
            Path = walkto.generatePath();
        }
    }
    public override IEnumerator start() {
        if (Path != null) {
            playerScript.thruAction = true;
            yield return StartCoroutine(playerScript.followPath(Path));
        }
        // From here on interrupt does nothing, so once the walk ends the click handling always
        // runs to completion.
        interruptable = false;
        if (!interrupted) {
            yield return StartCoroutine(objects.objectClicked(objectIndex));
        }
        finished = true;
    }
}
