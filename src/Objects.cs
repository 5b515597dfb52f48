/*
 * Maps a clicked pixel to an object index through a greyscale bitmap and forwards name display,
 * click actions and scene initialisation to the matching interactable.
 */
using UnityEngine;
using System.Collections;

public class Objects : MonoBehaviour {
	public Transform[] objectPositions;
	public interactable[] objectScripts;
	public spellHandler spells;
	public int maxGreyScale;
	public Texture2D interactBitmap;
	public int getObjectAtPosition(int x, int y){
		if (interactBitmap == null) {
			return -1;
		}
		float grey = interactBitmap.GetPixel (x, y).grayscale;
		// White gives 0, black gives 8 and grey 0.5 gives 4, and the cast truncates. A missing
		// bitmap, or an index beyond objectScripts or above maxGreyScale, gives -1.
		int number =(int)(grey * (-8)+8);
		if (number >= objectScripts.Length || number > maxGreyScale) {
			return -1;
		}
		return number;
	}
	public void tellName(int objectIndex){
		objectScripts [objectIndex].showName(0.1f);
	}


	public IEnumerator objectClicked(int objectIndex){
		yield return StartCoroutine(objectScripts [objectIndex].doActions());
	}

	public void initScene(){
		foreach (interactable obj in objectScripts) {
			obj.SceneInit();
		}
	}



}
