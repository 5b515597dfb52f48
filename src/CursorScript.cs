/*
 * Draws a custom cursor in place of the hidden system one, choosing its picture each frame from
 * what lies under the mouse. Update scales the mouse position to full-size bitmap coordinates
 * through helper and asks helper.checkbitmaps for the area type. It then picks the matching
 * texture; over an exit it steps through the left or right exit cursor frames on a timer. The
 * chosen texture goes to the GUITexture, and OnGUI also draws it as a label at cursorRect, which
 * Update sets.
 */
using UnityEngine;

public class CursorScript : MonoBehaviour {
	
	public Objects objects;
	public Helper helper;
	public Texture2D cursorImage;
	public GUITexture cursorTexture;
	public Texture2D noCursor;
	public Texture2D gearCursor;
	public Texture2D shoesCursor;
	public Texture2D[] lSceneCursor;
	public Texture2D[] rSceneCursor;
	public int width;
	public int height;
	public int xoffset;
	public int yoffset;
	public float sceneScursorSwitchTime;
	private Rect cursorRect;
	private float delta = 0;
	/// <summary>
	/// Index of the exit frame shown from lSceneCursor or rSceneCursor; -1 means no exit animation
	/// is running, so the next step starts at frame 0.
	/// </summary>
	private int lastSceneCursor = -1;




	void Start () {
		Screen.showCursor = false;
		cursorImage = noCursor;
	}
	
	void OnGUI(){
			GUI.Label(cursorRect, cursorImage);
	}
	
	void Update () {
		delta = delta + Time.deltaTime;
		int x = helper.currentPixelToFullSizePixel(Input.mousePosition.x);
		int y = helper.currentPixelToFullSizePixel(Input.mousePosition.y);
		int type = helper.checkbitmaps(x, y);
		
		switch(type){
		case 0:
			cursorImage = noCursor;
			lastSceneCursor = -1;
			break;
		case 1:
			cursorImage = shoesCursor;
			lastSceneCursor = -1;
			break;
		case 2:
			cursorImage = gearCursor;
			lastSceneCursor = -1;
			objects.tellName(objects.getObjectAtPosition(x, y));
			break;
		case 4:
			char side = helper.getborder(x,y);
			Texture2D[] cursorArray = new Texture2D[0];
			
			switch(side){
			case 'l':
				cursorArray = lSceneCursor;
				break;
			case 'r':
				cursorArray = rSceneCursor;
				break;
			default:
				// A side other than 'l' or 'r' leaves Update early, so the cursor texture and
				// position are not refreshed this frame.
				return;

			}
			
			// delta is reset only here and grows in every other state, so after hovering elsewhere
			// for a while the first exit frame appears at once.
			if( delta > sceneScursorSwitchTime){
				delta = 0;
				
				// Frames are visited in the cycle 0, 1, 3, 4, 2, then back to 0, so both arrays
				// need at least five entries.
				switch(lastSceneCursor){
				case -1:
					lastSceneCursor = 0;
					break;
				case 0:
					lastSceneCursor = 1;
					break;
				case 1:
					lastSceneCursor = 3;
					break;
				case 2:
					lastSceneCursor = 0;
					break;
				case 3:
					lastSceneCursor = 4;
					break;
				case 4:
					lastSceneCursor = 2;
					break;
					
				default:
					break;
				}
				
				cursorImage = cursorArray[lastSceneCursor];	
			}
			
			break;
		default:
			Debug.Log("unexpected case in Cursor:Update:type");
			break;
		}
		
		
		
		// This runs after the switch, so while input is off it overrides whatever cursor was
		// chosen above.
		if  (!Inputhandler.activated) {
			cursorImage = noCursor;
		}
		Screen.showCursor = false;
		cursorTexture.texture = cursorImage;
		// GUI rects measure y from the top while Input.mousePosition measures from the bottom, so
		// y is flipped with Screen.height before the offset is added.
		cursorRect = new Rect(Input.mousePosition.x + xoffset, Screen.height - Input.mousePosition.y + yoffset, width, height);
		cursorTexture.pixelInset = cursorRect;
	}
}
