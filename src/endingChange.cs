/*
 * Ending action. It swaps the pathfinding, walkable and interaction maps at once. After Wait
 * seconds it starts the particle, object, background, player and camera changes side by side, then
 * holds doit for 12 more seconds.
 */
using System.Collections;
using UnityEngine;

public class endingChange : ObjectAction {
    public float Wait;
    public Texture2D newWalkableMap;
    public Texture2D newPathfindingMap;
    public Helper helper;
    public Pathing pathing;
    public Texture2D newInteractableMap;
    public Objects objs;
    public GameObject[] toDisable;
    public ParticleSystem[] ParticleToDisable;
    public Renderer Background;
    public Texture2D Destroyed;
    public GameObject Player;
    public Texture2D OlavEndTex;
    public Transform EndPos;
    public GameObject camera;

    public override IEnumerator doit() {
        // This runs without being awaited, but all its assignments happen before its first yield,
        // so the maps change immediately.
        StartCoroutine(changewalkandinter());
        yield return new WaitForSeconds(Wait);
        StartCoroutine(disableParticleLoop());
        StartCoroutine(disableObjects());
        StartCoroutine(changeBackground());
        StartCoroutine(changeOlav());
        StartCoroutine(zoomCamera());
        // None of the changes above are awaited; this wait alone decides how long doit holds its
        // caller after Wait.
        yield return new WaitForSeconds(12.0f);
    }

    public IEnumerator changewalkandinter() {
        pathing.walkable = newPathfindingMap;
        helper.walkable = newWalkableMap;
        objs.interactBitmap = newInteractableMap;
        yield return null;
    }
    public IEnumerator disableObjects() {
        foreach (GameObject obj in toDisable) {
            obj.gameObject.active = false;
        }
        yield return new WaitForSeconds(0f);
    }
    public IEnumerator changeBackground() {
        Background.material.mainTexture = Destroyed;
        yield return new WaitForSeconds(0f);
    }
    public IEnumerator disableParticleLoop() {
        foreach (ParticleSystem particle in ParticleToDisable) {
            // With loop off, each particle system stops once its current cycle ends instead of
            // being cleared at once.
            particle.loop = false;
        }
        yield return new WaitForSeconds(0f);
    }
    public IEnumerator changeOlav() {
        // Changes the player's texture and moves the player to EndPos.
        Player.renderer.material.mainTexture = OlavEndTex;
        Player.transform.position = EndPos.position;
        yield return new WaitForSeconds(0f);
    }
    public IEnumerator zoomCamera() {
        camera.animation.Play();
        yield return new WaitForSeconds(0f);
    }
    public override void onFirstEntry() {
    }
    public override void onEachEntry() {
    }
}
