/*
 * Final ending action. It fades in two background shine layers one after the other and three
 * artefacts at the same time, and doit returns at once while those fades run.
 */
using System.Collections;
using UnityEngine;

public class endingEnd : ObjectAction {
    public float Wait;
    public GameObject bgShine1;
    public GameObject bgShine2;
    public GameObject BLACK;
    public GameObject artefact1;
    public GameObject artefact2;
    public GameObject artefact3;

    public override IEnumerator doit() {
        // None of these are awaited, so the artefacts fade in during the first shine's fade.
        StartCoroutine(changeBackground());
        StartCoroutine(changeArtefact1());
        StartCoroutine(changeArtefact3());
        StartCoroutine(changeArtefact2());
        yield return new WaitForSeconds(0f);
    }

    public IEnumerator changeBackground() {
        // Each fade has 100 steps of 0.05 s taking alpha from 0 to 0.99, about 5 s. The second
        // shine begins only after the first, so the background takes about 10 s.
        for (int i = 0; i < 100; i++) {
            float alpha = i * .01f;
            Color turnvis = new Color(1, 1, 1, alpha);
            bgShine1.renderer.material.color = turnvis;
            yield return new WaitForSeconds(.05f);
        }
        for (int i = 0; i < 100; i++) {
            float alpha = i * .01f;
            Color turnvis = new Color(1, 1, 1, alpha);
            bgShine2.renderer.material.color = turnvis;
            yield return new WaitForSeconds(.05f);
        }
    }
    /// <summary>
    /// Each artefact gets its own copy of the same 100-step fade.
    /// </summary>
    IEnumerator changeArtefact1() {
        for (int i = 0; i < 100; i++) {
            float alpha = i * .01f;
            Color turnvis = new Color(1, 1, 1, alpha);
            artefact1.renderer.material.color = turnvis;
            yield return new WaitForSeconds(.05f);
        }
    }
    IEnumerator changeArtefact2() {
        for (int i = 0; i < 100; i++) {
            float alpha = i * .01f;
            Color turnvis = new Color(1, 1, 1, alpha);
            artefact2.renderer.material.color = turnvis;
            yield return new WaitForSeconds(.05f);
        }
    }
    IEnumerator changeArtefact3() {
        for (int i = 0; i < 100; i++) {
            float alpha = i * .01f;
            Color turnvis = new Color(1, 1, 1, alpha);
            artefact3.renderer.material.color = turnvis;
            yield return new WaitForSeconds(.05f);
        }
    }
    public override void onFirstEntry() {
    }
    public override void onEachEntry() {
    }
}
