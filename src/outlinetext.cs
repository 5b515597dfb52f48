/*
 * Copies this object's TextMesh text into outline1 every frame so both show the same string.
 */
using UnityEngine;

public class outlinetext : MonoBehaviour {
	
	public string currentText = string.Empty;
	
	public TextMesh outline1;

	public void Update()
	{
		currentText = gameObject.GetComponent<TextMesh>().text;
		outline1.text = currentText;

	}
}
