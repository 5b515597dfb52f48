/*
 * Turns lute notes into spells. addSound appends each note to sequence and shows its symbol above
 * the target; on the fourth note the sequence either casts the matching spell or fails. castSpell
 * waits one second, then looks for a hook-up registered with addSpellHookUp for that spell and the
 * locked object, and runs it or plays the fail effect. resetSeq clears the sequence, fades the
 * symbols and reopens note input after about 2.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spellHandler : MonoBehaviour {
    public SpellEffects spelleffects;
    public AudioClip[] sounds;
    public GameObject[] buttonsPrefab;
    string sequence;
    string objectToCastOn;
    public Texture2D[] effectSymbols;
    /// <summary>
    /// One hook-up: a spell name and object name pair with the coroutine to run when both match.
    /// </summary>
    private class Cast {
        public string spellname;
        public string objectname;
        public spellHookUp hook;
        public Cast(string spellname, string objectname, spellHookUp hook) {
            this.spellname = spellname;
            this.objectname = objectname;
            this.hook = hook;
        }
        public bool checkcast(string spellname, string objectname) {
            // Exact, case-sensitive match on both names; a null objectname matches only a hook-up
            // registered with a null object name.
            if (spellname == this.spellname && objectname == this.objectname) {
                return true;
            }
            return false;
        }
    }
    public Inputhandler handler;
    /// <summary>
    /// Kept in registration order. castSpell keeps the last match, so a later duplicate pair wins.
    /// </summary>
    List<Cast> casts = new List<Cast>();
    /// <summary>
    /// Gate for note input. It is cleared when a cast or failure starts and set again at the end of
    /// resetSeq.
    /// </summary>
    public bool allowAddSound = true;
    public bool doEffect;
    public Color invis = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    public GameObject[] aboveTargetFeedback;
    public Transform Player;
    public void addSpellHookUp(string spellname, string objectname, spellHookUp hook) {
        casts.Add(new Cast(spellname, objectname, hook));
    }

    public void lockObject(string objectToShow, string ObjectToLock, GameObject targetObj) {
        // castSpell compares this lock key with each hook-up's object name; the text shown to the
        // player can differ from it.
        objectToCastOn = ObjectToLock;
        TextMesh targetTextObj = GameObject.Find("TargetText").GetComponent<TextMesh>();
        targetTextObj.text = objectToShow;
    }
    public void unlockObject() {
        objectToCastOn = null;
        TextMesh targetTextObj = GameObject.Find("TargetText").GetComponent<TextMesh>();
        targetTextObj.text = string.Empty;
    }

    public void addSound(char sound, Texture2D buttonTexture) {
        if (allowAddSound) {
            Debug.Log("new sound = " + sound);
            // sequence starts as null and concatenation treats that as empty, so the first note
            // gives a one-letter string.
            sequence = sequence + sound;
            Debug.Log("Sound Sequence = " + sequence);
            // Puts the note's texture on the slot for its position, so the third note uses slot 2.
            // At most four notes get here, so four slots are needed.
            aboveTargetFeedback[sequence.Length - 1].renderer.material.mainTexture = buttonTexture;
            // Fades in only the slot just filled.
            switch (sequence.Length) {
                case 1:
                    buttonAnimation effectscript1 = aboveTargetFeedback[0].GetComponent<buttonAnimation>();
                    StartCoroutine(effectscript1.Vis());
                    break;
                case 2:
                    buttonAnimation effectscript2 = aboveTargetFeedback[1].GetComponent<buttonAnimation>();
                    StartCoroutine(effectscript2.Vis());
                    break;
                case 3:
                    buttonAnimation effectscript3 = aboveTargetFeedback[2].GetComponent<buttonAnimation>();
                    StartCoroutine(effectscript3.Vis());
                    break;
                case 4:
                    buttonAnimation effectscript4 = aboveTargetFeedback[3].GetComponent<buttonAnimation>();
                    StartCoroutine(effectscript4.Vis());
                    break;
                default:
                    break;
            }
            string spell = seqToSpell(sequence);
            // Every spell has four notes, so a match can only come on the fourth. Emptying
            // sequence right away also skips the failure check below.
            if (spell != "müll") {
                allowAddSound = false;
                StartCoroutine(this.castSpell(spell));
                sequence = string.Empty;
            }
            // Reached only with four notes that match no spell, for example "cccc": input closes,
            // the fail effect plays and the sequence resets.
            if (sequence.Length > 3) {
                allowAddSound = false;
                StartCoroutine(spelleffects.fail());
                StartCoroutine(this.resetSeq());
            }
        }
    }

    IEnumerator castSpell(string spell) {
        Cast workingCast = null;
        // objectToCastOn is read after this wait, so the target locked at that moment is the one
        // used.
        yield return new WaitForSeconds(1);
        foreach (Cast cast in casts) {
            if (cast.checkcast(spell, objectToCastOn)) {
                workingCast = cast;
            }
        }
        // On a match resetSeq starts next to the hook, so the symbols fade while the hook runs.
        // doEffect only decides whether the success effect also plays.
        if (workingCast != null) {
            if (doEffect) {
                StartCoroutine(spelleffects.success());
                StartCoroutine(resetSeq());
            } else {
                StartCoroutine(resetSeq());
            }
            yield return StartCoroutine(workingCast.hook());
        } else {
            StartCoroutine(spelleffects.fail());
            StartCoroutine(resetSeq());
        }
    }
    /// <summary>
    /// Same parameters as hideLuteOnExitClick, which is used as a clickHookUp. It ignores them and
    /// resets the object named stone to unit scale, a fixed position and grey colour, with white
    /// ambient light.
    /// </summary>
    public IEnumerator hideZoom(int x, int y, int type) {
        Transform stone = GameObject.Find("stone").transform;
        stone.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        RenderSettings.ambientLight = Color.white;
        stone.position = new Vector3(stone.position.x, -16, 180);
        GameObject.Find("stone").renderer.material.color = new Color(.5f, .5f, .5f, 1.0f);
        yield return new WaitForSeconds(0);
    }

    public IEnumerator play(string sequence, Vector3 animationLocation) {
        // Plays a sequence aloud, one note per second. Each note sounds at the player, spawns its
        // button prefab at animationLocation shifted at random by up to 10 units in x, and starts
        // its Animate. "cada" plays indices 0, 4, 1, 4.
        foreach (char sound in sequence) {
            int index = this.soundToIndex(sound);
            AudioSource.PlayClipAtPoint(sounds[index], Player.position);
            GameObject flyingSound = (GameObject)Instantiate(buttonsPrefab[index], animationLocation, Quaternion.Euler(270, 0, 0));
            buttonAnimation script = flyingSound.GetComponent<buttonAnimation>();

            StartCoroutine(script.Animate());
            flyingSound.transform.position = flyingSound.transform.position + new Vector3(Random.Range(-10f, 10f), 0, 0);

            yield return new WaitForSeconds(1);
        }
    }
    private int soundToIndex(char c) {
        // Maps the five note letters to indices 0 to 4, the order of sounds and buttonsPrefab; any
        // other letter logs a message and returns -1.
        switch (c) {
            case 'c':
                return 0;

            case 'd':
                return 1;

            case 'f':
                return 2;

            case 'g':
                return 3;

            case 'a':
                return 4;
            default:
                Debug.Log("ungültiger ton gewählt");
                return -1;
        }
    }

    private string seqToSpell(string seq) {
        // Twelve four-note sequences. Each pair of opposite spells uses reversed sequences, such
        // as open "adac" and close "cada". Any other string returns the no-match value that
        // addSound checks for.
        switch (seq) {
            case "adac":
                return "open";
            case "cada":
                return "close";
            case "agdc":
                return "fill";
            case "cdga":
                return "drain";
            case "dffa":
                return "heat";
            case "affd":
                return "freeze";
            case "gdfc":
                return "poison";
            case "cfdg":
                return "heal";
            case "dfga":
                return "wake";
            case "agfd":
                return "sleep";
            case "acfd":
                return "destroy";
            case "dfca":
                return "repair";

            default:
                return "müll";
        }
    }

    public string spellToSeq(string spell) {
        // Inverse of seqToSpell; an unknown name gives an empty string.
        switch (spell) {
            case "open":
                return "adac";
            case "close":
                return "cada";
            case "fill":
                return "agdc";
            case "drain":
                return "cdga";
            case "heat":
                return "dffa";
            case "freeze":
                return "affd";
            case "poison":
                return "gdfc";
            case "heal":
                return "cfdg";
            case "wake":
                return "dfga";
            case "sleep":
                return "agfd";
            case "destroy":
                return "acfd";
            case "repair":
                return "dfca";

            default:
                return string.Empty;
        }
    }

    public string oppositeSpell(string spell) {
        // Pairs the twelve spells into six opposites; anything else gives an empty string.
        switch (spell) {
            case "open":
                return "close";
            case "close":
                return "open";
            case "fill":
                return "drain";
            case "drain":
                return "fill";
            case "heat":
                return "freeze";
            case "freeze":
                return "heat";
            case "poison":
                return "heal";
            case "heal":
                return "poison";
            case "destroy":
                return "repair";
            case "repair":
                return "destroy";
            case "wake":
                return "sleep";
            case "sleep":
                return "wake";

            default:
                return string.Empty;
        }
    }

    public IEnumerator resetSeq() {
        // Clears the notes at once. The symbols fade after 1 s and input reopens 1.2 s after that,
        // about 2.2 s in all.
        sequence = string.Empty;
        yield return new WaitForSeconds(1);
        Debug.Log("afterwait");
        // Fades every feedback slot, including ones this sequence never filled.
        foreach (GameObject symbol in aboveTargetFeedback) {
            buttonAnimation effectscript = symbol.GetComponent<buttonAnimation>();
            StartCoroutine(effectscript.Fade());
        }
        yield return new WaitForSeconds(1.2f);
        allowAddSound = true;
    }
}
