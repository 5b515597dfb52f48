/*
 * When the spell handler accepts notes, a click sends the first letter of the clip's name as the
 * note, with this button's texture, and plays the clip.
 */
using UnityEngine;

public class buttonClick : MonoBehaviour {
    public AudioClip ton;
    public spellHandler spells;
    public void OnMouseUpAsButton() {
        if (spells.allowAddSound) {
            Texture2D buttonTexture = gameObject.renderer.material.mainTexture as Texture2D;
            spells.addSound(ton.name[0], buttonTexture);
            audio.PlayOneShot(ton);
        }
    }
}
