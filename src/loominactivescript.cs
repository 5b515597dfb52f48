/*
 * Watches artefactactive and, once it reaches 3, activates the loom a single time. It swaps two
 * entries in the objects' script array so each interactable takes the other's slot, plays the
 * eyelight frames, and shakes the scene layers for 4 seconds.
 */
using System.Collections;
using UnityEngine;

public class loominactivescript : MonoBehaviour {
    public int artefactactive;
    public bool loomactive;
    public Objects objects;
    interactable[] objectScripts;
    public interactable toactivate;
    public interactable todisable;
    interactable temp;
    public Renderer eyelight;
    public Texture2D[] Frames;
    public int FPS = 6;
    public Inputhandler handler;
    public Transform backGround;
    public Transform foreGround;
    public Vector3 originalbackGround;
    public Vector3 originalforeGround;
    public float shakeFreq;
    public AudioClip shakeclip;
    public AudioSource source;
    void Update() {
        // Checked every frame. Setting loomactive first means the three coroutines start only
        // once, even if artefactactive keeps rising.
        if (artefactactive >= 3 && !loomactive) {
            loomactive = true;
            StartCoroutine(switchloom());
            StartCoroutine(switchlight());
            StartCoroutine(shake(4));

        }
    }
    public IEnumerator switchloom() {
        objectScripts = objects.objectScripts;
        int iactivate = 0;
        int idisable = 0;
        // The first loop stops at toactivate's index and the second at todisable's index; both
        // must be in the array.
        while (objectScripts[iactivate] != toactivate) {
            iactivate += 1;
        }
        while (objectScripts[idisable] != todisable) {
            Debug.Log(objectScripts[iactivate]);
            idisable += 1;
        }
        // After the swap, any lookup by todisable's former index returns toactivate, and the
        // reverse.
        temp = objectScripts[iactivate];
        objectScripts[iactivate] = objectScripts[idisable];
        objectScripts[idisable] = temp;
        yield return new WaitForSeconds(0f);
        spellHandler SH = GameObject.Find("invis static").GetComponent<spellHandler>();
        // Clears the spell target and the target text once the slots are swapped.
        SH.unlockObject();
    }
    public IEnumerator switchlight() {
        foreach (Texture2D frame in Frames) {
            updateSprite(frame);
            // 1f / FPS keeps the delay fractional for the integer FPS: 6 gives about 0.167 s per
            // frame.
            yield return new WaitForSeconds(1f / FPS);
        }
    }
    void updateSprite(Texture2D newSprite) {
        eyelight.material.mainTexture = newSprite;
    }
    public IEnumerator shake(float seconds) {
        source.clip = shakeclip;
        source.PlayOneShot(shakeclip, 0.6f);
        string currentScene = handler.currentScene.name;
        backGround = GameObject.Find("/" + currentScene + "/Layers/Background").transform;
        foreGround = GameObject.Find("/" + currentScene + "/Layers/Foreground").transform;
        originalbackGround = backGround.position;
        originalforeGround = foreGround.position;
        // Same jitter as the effects shake. Here the original positions sit in public fields, so
        // each call overwrites them.
        while (seconds > 0) {
            Vector2 random = Random.insideUnitCircle;
            backGround.position = new Vector3(random.x, random.y, backGround.position.z);
            foreGround.position = new Vector3(random.x, random.y, foreGround.position.z);
            yield return new WaitForSeconds(shakeFreq);
            seconds -= shakeFreq;
        }
        backGround.position = originalbackGround;
        foreGround.position = originalforeGround;
    }
}
