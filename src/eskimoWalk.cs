/*
 * On first entry moves this object sideways by walkdistance in 50 equal steps 0.1 s apart, about
 * five seconds; doit does nothing.
 */
using UnityEngine;
using System.Collections;

public class eskimoWalk : ObjectAction {
public float walkdistance;
    public override IEnumerator doit (){
		yield return new WaitForSeconds(0);
	}
	public override void onFirstEntry(){
		StartCoroutine (walk());
	}
	public override void onEachEntry(){

	}

	private IEnumerator walk(){
		for(int j = 0; j < 50; j++)
		{
			transform.position += new Vector3(walkdistance/50, 0, 0);
		
			yield return new WaitForSeconds(.1f);
		}
	}


}
