/*
 * Coroutines that animate a note symbol. Animate raises it and sends it off, then destroys it.
 * Fade fades it out and restores its height. Vis fades it in while lifting it.
 */
using System.Collections;
using UnityEngine;

public class buttonAnimation : MonoBehaviour {
    public Vector3 startPos;
    void Start() {
        startPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
    }
    public IEnumerator Animate() {
        renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1);
        // There are 40 steps of 0.05 s, each raising y by 0.5 and lowering z by 0.5, so the symbol
        // moves 20 units in each over about 2 s. At step 32 Fade starts, so the fade overlaps the
        // last moves.
        for (int i = 0; i < 40; i++) {
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z - 0.5f);
            yield return new WaitForSeconds(0.05f);
            if (i == 32) {
                StartCoroutine(Fade());
            }
        }
        Object.Destroy(this.gameObject, 0.01f);
    }
    public IEnumerator Fade() {
        for (int i = 0; i < 40; i++) {
            renderer.material.color = new Color(1.0f, 1.0f, 1.0f, renderer.material.color.a - 0.025f);
            yield return new WaitForSeconds(0.01f);
        }
        // Only objects not tagged button lose their texture after fading.
        if (this.gameObject.tag != "button") {
            renderer.material.mainTexture = null;
        }
        // Restores the y captured in Start, so a later Vis starts from the same height; Vis adds
        // 40 × 0.05 = 2 units.
        this.transform.position = new Vector3(transform.position.x, startPos.y, this.transform.position.z);
    }
    public IEnumerator Vis() {
        for (int i = 0; i < 40; i++) {
            renderer.material.color = new Color(1.0f, 1.0f, 1.0f, i * 0.025f);
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
