/*
 * Walks the player along the given path, then starts a change to nextScene at startpos unless the
 * walk was interrupted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneChangeCommand : Command {
    private GameObject nextScene;
    private Transform startpos;
    private Inputhandler handler;

    public void init(PlayerScript playerScript, List<Vector2> Path, GameObject nextScene, Transform startpos, Inputhandler handler) {
        this.playerScript = playerScript;
        this.Path = Path;
        this.nextScene = nextScene;
        this.startpos = startpos;
        this.handler = handler;
    }
    public override IEnumerator start() {
        if (Path != null) {
            yield return StartCoroutine(playerScript.followPath(Path));
        }
        interruptable = false;
        if (!interrupted) {
            // The scene change is started but not awaited, so finished becomes true as soon as it
            // begins.
            StartCoroutine(handler.sceneChange(nextScene, startpos));
        }
        finished = true;
    }
}
