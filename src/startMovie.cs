/*
 * Plays an opening frame animation behind a black screen. movie waits a second, starts the frame
 * cycle and, if OlavPutDown, moves berg by distance over PutDownTime. It then fades the black
 * screen out, waits four seconds, fades it back in, stops looping and sets moviefinished. With
 * loadGame set it also fades the skipbutton out, shows loadtext and loads theOneScene.
 */
using UnityEngine;
using System.Collections;

public class startMovie : MonoBehaviour {

    public float FPS = 6f;

    public Renderer blackscreen;
    public bool moviefinished;

    public Texture2D[] Frames;
    public Renderer objectToAnimate;
    public bool loop = false;

    public bool loadGame = false;
   

     public GUIText loadtext;

    //putting game object down
	public bool OlavPutDown;
	public GameObject berg;
	public float PutDownTime;
	public float distance;

    
     public IEnumerator movie()
     {

          yield return new WaitForSeconds(1f);
          Debug.Log("startingmovie");
         StartCoroutine(animate());
		if(OlavPutDown ){
         StartCoroutine(BergAnim());
		}
         

         int i = 100;
         while (i > 0)
         {
             // Dividing by 95 keeps alpha above 1 for i = 100 down to 96, so the visible fade
             // happens over the remaining steps.
             Color turninvis = new Color(0f, 0f, 0f, i / 95f);
             blackscreen.renderer.material.color = turninvis;
             yield return new WaitForSeconds(0.005f);
             i = i - 1;
         }

         yield return new WaitForSeconds(4f);

         int k = 0;
         while (k < 100)
         {
             // k ends at 99, so alpha ends at 99/95 and the screen is fully black.
             Color turntoblack = new Color(0f, 0f, 0f, k / 95f);
             blackscreen.renderer.material.color = turntoblack;
             yield return new WaitForSeconds(0.005f);
             k = k + 1;
         }

         loop = false;
         moviefinished = true;

         if (loadGame)
         {
             GameObject Skipbutton = GameObject.Find("skipbutton");

             int j = 40;
             while(j > 0){
                 // Takes 1.0 off the alpha over 40 steps of 0.025.
                 Skipbutton.renderer.material.color -= new Color(1f, 1f, 1f, 0.025f);
                 yield return new WaitForSeconds(0.025f);
                 j -= 1;
             }

             yield return new WaitForSeconds(1f);

             loadtext.color = new Color(1f, 1f, 1f, 1f);
             yield return new WaitForSeconds(0.5f);
         
             Application.LoadLevel("theOneScene");
         }

         
         
     }

     IEnumerator animate()
     {
         // do-while shows Frames at least once even when loop is false; clearing loop in movie
         // ends the cycle after the current pass.
         do
         {
             foreach (var frame in Frames)
             {
                 updateSprite(frame);

                 yield return new WaitForSeconds(1f / FPS);
             }
         } while (loop);
     }

    private void updateSprite(Texture2D newSprite) {    

        objectToAnimate.material.mainTexture = newSprite;

    }

	
	private IEnumerator BergAnim(){

		
		Vector3 startPos = berg.transform.position;
		Vector3 newPos = new Vector3 (startPos.x, startPos.y+distance, startPos.z);
		float t = 0;
		while(t<1f){
			// t grows by frame time over PutDownTime, so the move takes about PutDownTime seconds.
			t += Time.deltaTime/PutDownTime;
			berg.transform.position = Vector3.Lerp (startPos, newPos, t) ;
			yield return new WaitForSeconds(0.0f);
		}
	}

	
	}
