using UnityEngine;

public class Helper : MonoBehaviour {
	

	public Objects objects;


	public Texture2D walkable;

	public Camera cam;

	public static int bitmapSizeX = 1920;
	public static int bitmapSizeY = 1080;
	private static float pixelScaleFactor;
	private static float UnityToFullPixel = 6;

	/// <summary>
	/// Returns 2 for an object, 0 for a white pixel (not walkable), 1 for a black one
	/// (walkable), and 4 for grey levels, which mark exits.
	/// </summary>
	public int checkbitmaps(int x, int y){

		//checks if pixel is occupied by object
		if(objects.getObjectAtPosition(x, y) >= 0){
			return 2;
		}
		
		// Grayscale 1 maps to 0 and grayscale 0 maps to 8; for example, 0.5 maps to 4.
		int temp = (int)(walkable.GetPixel(x,y).grayscale * -8 + 8);
		if(temp == 0) {
			return 0;
			} 

		if(temp == 8){

			return 1;
		}


		return 4;
	}

	public int getNextSceneIndex(int x, int y) {
		Debug.Log ("returnvalue for getnextSceneIndex " +( walkable.GetPixel (x, y).grayscale * 8-1));
		// Grayscale times 8 minus 1, so 0.25 gives scene index 1.
		return (int)(walkable.GetPixel (x, y).grayscale*8-1);



	}

	public char getborder(int x, int y) {

		// Left or right is decided by which half of the 1920-pixel bitmap x falls in.
		if(x < bitmapSizeX/2){
			return 'l';

		} else {
			return 'r';
		}

	}

	void Start() {
		
		// Float division: a 1280-wide camera gives 1.5.
		pixelScaleFactor = (float)bitmapSizeX/cam.pixelWidth;
		UnityToFullPixel = 6;
		
	}

	public float FullSizePixelToUnityX(float x){
		// Inverse of the X conversion below only if a unity offset of 160 equals 960 pixels, which
		// holds at 6 pixels per unit.
		return (x - 960)/UnityToFullPixel;
	}

	public float FullSizePixelToUnityY(float y){
		return (y - 540+80)/UnityToFullPixel;
	}

	public int FullSizePixelToCurrentPixel(int x){

		return (int)(x / pixelScaleFactor); 
	}
	public int FullSizePixelToCurrentPixel(float x){
		return (int)(x / pixelScaleFactor); 
	}

	public int currentPixelToFullSizePixel(int x){
		return (int) (pixelScaleFactor * x);
	}

	public int currentPixelToFullSizePixel(float x){
		return (int) (pixelScaleFactor * x);
	}

	//Moved bitmap up by 80 px

	public int UnityToFullSizePixelY(float y){

		// For example, y = 0 gives 90*6-80 = 460.
		return (int)((y + 90) * UnityToFullPixel - 80);
	}

	public int UnityToFullSizePixelX(float x){
		// For example, x = 0 gives 960, the centre of the bitmap.
		return (int)((x + 160) * UnityToFullPixel);
	}

}
