/*
 * Screen effects for the current scene: shake jitters the background and foreground layers while a
 * sound plays, and flash blinks a light. Both find the layers by a path built from the
 * Inputhandler's current scene name, so that scene root must have Layers/Background and
 * Layers/Foreground children.
 */
using System.Collections;
using UnityEngine;

public class effects : MonoBehaviour {
    public Inputhandler handler;
    public Transform backGround;
    public Transform foreGround;
    public Transform originalbackGround;
    public Transform originalforeGround;
    public Light flashingLight;
    public float shakeFreq;
    public float flashFreq;
    public AudioClip shakeclip;
    public AudioSource source;
    void Start() {
    }
    public IEnumerator shake(float seconds) {
        string currentScene = handler.currentScene.name;
        backGround = GameObject.Find("/" + currentScene + "/Layers/Background").transform;
        foreGround = GameObject.Find("/" + currentScene + "/Layers/Foreground").transform;
        originalbackGround = backGround;
        originalforeGround = foreGround;
        Vector3 originalbackGroundPos = backGround.position;
        Vector3 originalforeGroundPos = foreGround.position;
        source.clip = shakeclip;
        source.PlayOneShot(shakeclip, 0.6f);
        backGround = GameObject.Find("/" + currentScene + "/Layers/Background").transform;
        foreGround = GameObject.Find("/" + currentScene + "/Layers/Foreground").transform;
        // Each step puts both layers at the same random point inside the unit circle and keeps
        // their own z. seconds counts down by shakeFreq, so 1 s at 0.1 gives about 10 jumps;
        // shakeFreq must be positive for the countdown to end.
        while (seconds > 0) {
            Vector2 random = Random.insideUnitCircle;
            backGround.position = new Vector3(random.x, random.y, backGround.position.z);
            foreGround.position = new Vector3(random.x, random.y, foreGround.position.z);
            yield return new WaitForSeconds(shakeFreq);
            seconds -= shakeFreq;
        }
        // Puts the layers back at the positions saved before the shaking.
        backGround.position = originalbackGroundPos;
        foreGround.position = originalforeGroundPos;
    }
    public IEnumerator flash(float seconds) {
        string currentScene = handler.currentScene.name;
        backGround = GameObject.Find("/" + currentScene + "/Layers/Background").transform;
        foreGround = GameObject.Find("/" + currentScene + "/Layers/Foreground").transform;
        while (seconds > 0) {
            flashingLight.enabled = true;
            yield return new WaitForSeconds(flashFreq);
            flashingLight.enabled = false;
            yield return new WaitForSeconds(flashFreq);
            // Each cycle spends flashFreq on and flashFreq off, so seconds drops by twice
            // flashFreq, and the light ends disabled.
            seconds -= flashFreq * 2;
        }
    }
    void Update() {
    }
}
