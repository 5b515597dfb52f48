/*
 * Plays frames on this renderer at FPS. Animate shows one frame per wait and then starts itself
 * again instead of looping. After the last frame it wraps to frame 0 when loop is set and stops
 * otherwise.
 */
using System.Collections;
using UnityEngine;

public class snowbackgroundanims : MonoBehaviour {
    public float FPS;
    float secondsToWait;
    public Texture[] frames;
    public bool loop;
    int currentFrame;

    void Start() {
        currentFrame = 0;
        // FPS must be nonzero; 12 gives about 0.083 s per frame.
        secondsToWait = 1.0f / FPS;
        StartCoroutine(Animate());
    }
    IEnumerator Animate() {
        bool stop = false;
        if (currentFrame >= frames.Length) {
            if (loop == false) {
                stop = true;
            } else {
                currentFrame = 0;
            }
        }
        yield return new WaitForSeconds(secondsToWait);
        if (stop) {
            yield break;
        }
        renderer.material.mainTexture = frames[currentFrame];
        currentFrame++;
        if (stop == false) {
            StartCoroutine(Animate());
        }
    }
}
