/*
 * Runs a timed effect: doit starts the shake, smoke and rock coroutines together, and they then
 * run on their own. Shake jitters the scene's Background and Foreground layers while a clip plays,
 * and the two particle coroutines each wait their own delay before playing.
 */
using UnityEngine;
using System.Collections;

public class startParticles : ObjectAction {

		public ParticleSystem Smoke;
	public float WaitforSmoke;
	public ParticleSystem[] Rocks;
	public float WaitforRocks;
	public float shakelength;
	public Inputhandler handler;
	public Transform backGround;
	public Transform foreGround;
	public Transform originalbackGround;
		public Transform originalforeGround;
	public float shakeFreq;
	public AudioClip shakeclip;

	public AudioSource source;

	public override IEnumerator doit(){

		StartCoroutine(shake());
	StartCoroutine(smoke());
	StartCoroutine(rocks());



	// This one-second wait does not track the started coroutines, so doit can finish while they
	// are still running.
	yield return new WaitForSeconds(1);

	}

	public override void onFirstEntry(){

}
	
	public override void onEachEntry(){

}

	public IEnumerator shake(){

	string currentScene=handler.currentScene.name;
	
	// The layers are found by path under the root object named after the handler's current scene.
	backGround=GameObject.Find("/" + currentScene + "/Layers/Background").transform;
	foreGround=GameObject.Find("/" + currentScene + "/Layers/Foreground").transform;
	originalbackGround=backGround;
	originalforeGround=foreGround;
	Vector3 backGroundStart=backGround.position;
	Vector3 foreGroundStart=foreGround.position;
source.clip=shakeclip;
	source.PlayOneShot(shakeclip,0.6f);
			// shakelength is counted down in place, so a second call shakes only if it was reset;
			// with 1 and 0.25, four offsets are applied.
			while (shakelength > 0){

			Vector2 shake=Random.insideUnitCircle;

			backGround.position =new Vector3(shake.x,shake.y, backGround.position.z);
			foreGround.position =new Vector3(shake.x,shake.y, foreGround.position.z);

			yield return new WaitForSeconds(shakeFreq);
			shakelength -= shakeFreq;

		}

        backGround.position = backGroundStart;
		foreGround.position = foreGroundStart;


}

	public IEnumerator smoke(){

		yield return new WaitForSeconds(WaitforSmoke);
		Smoke.particleSystem.Play ();

}

	public IEnumerator rocks(){
		yield return new WaitForSeconds(WaitforRocks);

		foreach(ParticleSystem rock in Rocks){
		rock.particleSystem.Play ();
		}
}

}
