/*
 * Cycles a renderer through Frames at FPS frames per second, starting in Start. With loop false it
 * plays once and keeps the last frame.
 */
using System.Collections;
using UnityEngine;

public class heartAnimation : MonoBehaviour {
    public Texture2D[] Frames;
    public Renderer objectToAnimate;
    public float FPS = 6;
    public bool loop;
    public bool heartActive;

    public void Start() {
        StartCoroutine(animate());
    }
    IEnumerator animate() {
        do {
            foreach (Texture2D frame in Frames) {
                updateSprite(frame);
                // At the default 6 FPS each frame shows for about 0.167 s.
                yield return new WaitForSeconds(1 / FPS);
            }
        } while (loop);
    }
    void updateSprite(Texture2D newSprite) {
        objectToAnimate.material.mainTexture = newSprite;
    }
}
