/*
 * The plainest command: follows the path if there is one, then becomes uninterruptable and
 * finished. A null path finishes at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WalkCommand : Command {
    public void init(PlayerScript playerScript, List<Vector2> Path) {
        this.playerScript = playerScript;
        this.Path = Path;
    }
    public override IEnumerator start() {
        if (Path != null) {
            yield return StartCoroutine(playerScript.followPath(Path));
        }
        interruptable = false;
        finished = true;
    }
}
