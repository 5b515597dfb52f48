/*
 * Per-scene data read by Inputhandler: neighbor scenes and start positions share one index, and
 * sceneMusic drives the crossfade.
 */
using UnityEngine;

public class Neighbors : MonoBehaviour {
	
	public GameObject[] neigborScenes;
	public Transform[] neighborScenesStartPositions;
	public AudioClip sceneMusic;
	void Start () {
		
	}
	
	void Update () {
		
	}
}
