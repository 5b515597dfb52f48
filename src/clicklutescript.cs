/*
 * Clicking this object starts the linked lute's wield coroutine.
 */
using UnityEngine;

public class clicklutescript : MonoBehaviour {
    public luteScript LS;
    void OnMouseDown() {
        StartCoroutine(LS.wieldLute());
    }
    void Start() {

    }
    void Update() {

    }
}
