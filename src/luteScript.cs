/*
 * Controls the lute and its note buttons. wieldLute runs only when input isn't busy and the lute
 * isn't already held: it plays the player's wield animation, shows the buttons, and registers
 * hideLuteOnExitClick as a click hook. That hook turns off note input, resets the sequence, plays
 * the put-away animation and hides the buttons. Both set handler.dontinterrupt while they run, and
 * showing or hiding is done by moving objects along z.
 */
using System.Collections;
using UnityEngine;

public class luteScript : MonoBehaviour {
    public spellHandler spells;
    public GameObject[] buttonsClickable;
    private bool buttonsHidden = true;
    public PlayerScript PS;

    public Inputhandler handler;
    public IEnumerator hideButtons() {
        if (!buttonsHidden) {
            buttonsHidden = true;
        }

        foreach (GameObject button in buttonsClickable) {
            buttonAnimation script = button.GetComponent<buttonAnimation>();
            StartCoroutine(script.Fade());
        }
        yield return new WaitForSeconds(0.7f);
        foreach (GameObject button in buttonsClickable) {
            // After the 0.7 s fade each button is pushed back 60 units in z; visButtons moves it
            // forward 60 again, so every hide must be matched by one show to keep buttons at their
            // place.
            button.transform.position -= new Vector3(0, 0, 60);
        }
    }
    public IEnumerator showButtons() {
        if (buttonsHidden) {
            buttonsHidden = false;
        }
        yield return StartCoroutine(visButtons());
        yield return new WaitForSeconds(0);
    }

    public IEnumerator visButtons() {
        foreach (GameObject button in buttonsClickable) {
            button.transform.position += new Vector3(0, 0, 60);
            buttonAnimation script = button.GetComponent<buttonAnimation>();
            StartCoroutine(script.Vis());
        }
        yield return new WaitForSeconds(0);
    }

    public void showLute() {
        // The lute's visibility depends only on z: 30 to show it, -30 to hide it.
        transform.position = new Vector3(transform.position.x, transform.position.y, 30);
    }

    public IEnumerator hideLuteOnExitClick(int x, int y, int type) {
        handler.dontinterrupt = true;
        spells.allowAddSound = false;
        StartCoroutine(spells.resetSeq());
        do {
            PS.hideLute();
            // Advances the put-away animation every 0.15 s until the player reports it finished;
            // it is called at least once.
            yield return new WaitForSeconds(0.15f);
        } while (PS.finishedAnimation == false);
        StartCoroutine(hideButtons());
        Inputhandler.wieldingLute = false;
        handler.dontinterrupt = false;
    }

    public void hideLute() {
        transform.position = new Vector3(transform.position.x, transform.position.y, -30);
    }

    void Start() {
        // luteFound is static, so it keeps its value across scene loads. Once the lute is found it
        // appears in each scene, with its buttons hidden.
        if (Inputhandler.luteFound) {
            showLute();
            StartCoroutine(hideButtons());
        } else {
            hideLute();
        }

    }
    public IEnumerator wieldLute() {
        Inputhandler inputhandler = GameObject.Find("Camera").GetComponent<Inputhandler>();
        if (!inputhandler.isBusy() && !Inputhandler.wieldingLute) {
            handler.dontinterrupt = true;
            Inputhandler.wieldingLute = true;
            // Resets the player texture scale to full before the wield frames play.
            PS.gameObject.renderer.material.SetTextureScale("_MainTex", new Vector2(1, 1));
            do {
                PS.showNextWieldLute();
                yield return new WaitForSeconds(0.15f);
            } while (PS.finishedAnimation == false);

            yield return StartCoroutine(showButtons());
            // The hook is added only after the buttons are fully shown.
            handler.addClickHookUp(new clickHookUp(this.hideLuteOnExitClick));
            handler.dontinterrupt = false;
        }
    }
    void Update() {
    }
}
