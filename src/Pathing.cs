/*
 * Finds a walking route across a coarse grid built from the walkable texture. Full-size pixel
 * coordinates are divided by mini_bitmap_ratio to get cells. An A*-style search then expands cells
 * in order of path cost plus a Manhattan heuristic and records each reached cell's cost in w. A
 * back trace walks from the target to the start, always stepping to the neighbour with the lowest
 * w, and scales the cells back to full-size pixels. All search state is static, so every Pathing
 * instance shares it, and each call resets it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pathing : MonoBehaviour {
	public Texture2D walkable;
	public int bitmapSizeX = 128;
	public int bitmapSizeY = 72;
	public int mini_bitmap_ratio = 15;

	private static int[,] h;
	private static int[,] w;
	private static bool[,] done;
	private static int currentx;
	private static int currenty;
	private static List<PixelwayPoint> nextPoints;
	private static float UnityScaleX;
	private static float UnityScaleY;
	private static int roughlytargetx;
	private static int roughlytargety;
	
	/// <summary>
	/// With a ratio of 15, a click at (600, 305) maps to cell (40, 20). The method returns null
	/// when there is no route, and otherwise returns points running from next to the player up to
	/// the exact click.
	/// </summary>
	public List<Vector2> pathing(int targetx, int targety, int playerposx, int playerposy){
		roughlytargetx = targetx/mini_bitmap_ratio;
		roughlytargety = targety/mini_bitmap_ratio;
		
		h = new int[bitmapSizeX, bitmapSizeY];
		w =	new int[bitmapSizeX, bitmapSizeY];
		nextPoints = new List<PixelwayPoint> (bitmapSizeY);
		done = new bool[bitmapSizeX, bitmapSizeY];
		
		Debug.Log ("moveTo : "+roughlytargetx + ","+roughlytargety);
		
		currentx = playerposx / mini_bitmap_ratio;
		currenty = playerposy / mini_bitmap_ratio;
		Debug.Log ("currentpos " + currentx+","+currenty);

		Debug.Log ("initiate heuristic");
		initiate_heuristic (roughlytargetx, roughlytargety);
		w [currentx, currenty] = 0;
		addneighbors (currentx, currenty, 1);
		done [currentx, currenty] = true;
		Debug.Log ("stating evaluation loop");
		// Points leave nextPoints lowest finalValue first. The loop ends when the target cell is
		// popped, or returns null when nothing is left to expand.
		while (currentx != roughlytargetx || currenty != roughlytargety) {
			if (nextPoints.Count > 0) {
				PixelwayPoint np = nextPoints [0];
				nextPoints.Remove (np);
				currentx = np.x;
				currenty = np.y;
				int waylength = np.w;
				addneighbors (currentx, currenty, waylength);
			} else {
				Debug.Log ("keine brauchbaren punkte in der nähe");
				return null;
			}

		}
		Debug.Log ("finished evaluation loop");
		currentx = roughlytargetx;
		currenty = roughlytargety;
		char nextDirection;
		int lowest = 100000001;
		List<Vector2> Path = new List<Vector2> ();
		int nextx = currentx;
		int nexty = currenty;
		Debug.Log ("starting back trace");
		while (currentx != playerposx / mini_bitmap_ratio || currenty != playerposy / mini_bitmap_ratio) {
			nextDirection = '7';
			// Up-left is the default. lowest starts above anything w can hold (100000001 against
			// at most 100000000), so any in-bounds neighbour beats it, and on a tie the earlier
			// check wins.
			if(xyok (currentx - 1, currenty + 1)){ lowest = w[currentx-1,currenty+1];} else {lowest =100000001;}
			if(xyok (currentx + 1, currenty + 1) &&  w[currentx+1,currenty+1]<lowest){ nextDirection = '9'; lowest =w[currentx+1,currenty+1];}
			if(xyok (currentx + 1, currenty -1) &&  w[currentx+1,currenty-1]<lowest){ nextDirection = '3'; lowest =w[currentx+1,currenty-1];}
			if(xyok (currentx - 1, currenty - 1) && w[currentx-1,currenty-1]<lowest){ nextDirection = '1'; lowest =w[currentx-1,currenty-1];}
			if(xyok (currentx, currenty - 1) && w[currentx,currenty-1]<lowest){ nextDirection = '2'; lowest =w[currentx,currenty-1];}
			if(xyok (currentx - 1, currenty) &&  w[currentx-1,currenty]<lowest){ nextDirection = '4'; lowest =w[currentx-1,currenty];}
			if(xyok (currentx + 1, currenty) &&  w[currentx+1,currenty]<lowest){ nextDirection = '6'; lowest =w[currentx+1,currenty];}
			if(xyok (currentx, currenty+1) &&  w[currentx,currenty+1]<lowest){ nextDirection = '8'; lowest =w[currentx,currenty+1];}
			// The direction characters follow a numeric keypad with y growing upward: 8 is y+1, 2
			// is y-1, 4 is x-1 and 6 is x+1.
			if(nextDirection == '7'){nextx = currentx-1; nexty = currenty+1;}
			if(nextDirection == '8'){nextx = currentx; nexty = currenty+1;}
			if(nextDirection == '9'){nextx = currentx+1; nexty = currenty+1;}
			if(nextDirection == '4'){nextx = currentx-1; nexty = currenty;}
			if(nextDirection == '6'){nextx = currentx+1; nexty = currenty;}
			if(nextDirection == '1'){nextx = currentx-1; nexty = currenty-1;}
			if(nextDirection == '2'){nextx = currentx; nexty = currenty-1;}
			if(nextDirection == '3'){nextx = currentx+1; nexty = currenty-1;}
			// Cell (40, 20) is stored as (600, 300), the cell's lower corner in full-size pixels.
			Path.Add(new Vector2(nextx * mini_bitmap_ratio,nexty * mini_bitmap_ratio));
			currentx = nextx;
			currenty = nexty;
		}
		Debug.Log ("finished back trace");
		// Points were gathered from the target back to the start, so reversing them makes the
		// player walk toward the click; the exact clicked pixel is then added as the last point.
		Path.Reverse ();
		Path.Add(new Vector2(targetx,targety));
		return Path;
	}
	
	private void playerto(int x, int y){
		Debug.Log ("playerto:" + x + "," + y);
	}
	
	/// <summary>
	/// Only cells whose walkable pixel is exactly black are entered. done is set when a cell is
	/// first queued, so its w is the cost from the first expansion that reached it.
	/// </summary>
	private void addneighbor(int x, int y, int nextWaylength){
		if (walkable.GetPixel (x, y).grayscale == 0 &&
		    x >= 0 && y >= 0 && x < bitmapSizeX && y < bitmapSizeY && !done [x, y]){
			nextPoints.Add (new PixelwayPoint (x, y, nextWaylength, h [x, y] + nextWaylength));
			done [x, y] = true;
			w [x, y] = nextWaylength;
		}
	}
	
	/// <summary>
	/// Straight steps cost 10 and diagonal steps 14, roughly ten times 1 and √2. Sorting after
	/// every expansion keeps the cheapest point at index 0.
	/// </summary>
	private void addneighbors(int x, int y, int prevWaylength){
		addneighbor (x + 1, y, prevWaylength + 10);
		addneighbor (x - 1, y, prevWaylength + 10);
		addneighbor (x, y + 1, prevWaylength + 10);
		addneighbor (x, y - 1, prevWaylength + 10);
		addneighbor (x+1, y + 1, prevWaylength + 14);
		addneighbor (x+1, y - 1, prevWaylength + 14);
		addneighbor (x-1, y + 1, prevWaylength + 14);
		addneighbor (x-1, y - 1, prevWaylength + 14);
		
		nextPoints.Sort ();
	}
	
	
	/// <summary>
	/// A target cell of (40, 20) and a cell at (43, 18) give h = (3 + 2) × 10 = 50. Pixels with
	/// grayscale 1 get huge h and w, so the back trace never prefers them, and every other cell
	/// starts at w 10000000 until it is reached.
	/// </summary>
	private void initiate_heuristic (int targetx, int targety){
		for (int x=0; x<bitmapSizeX; x++) {
			for (int y=0; y<bitmapSizeY; y++) {
				if (walkable.GetPixel (x, y).grayscale != 1) {
					h [x, y] = (Mathf.Abs (x - targetx) + Mathf.Abs (y - targety)) * 10;
					w [x, y] = 10000000;
					done [x, y] = false;
				} else {
					h [x, y] = 10000000;
					w [x, y] = 100000000;
					done [x, y] = false;
				}
			}
		}
	}
	
	private bool xyok(int x, int y){ return x<bitmapSizeX && x>=0 && y>=0 && y<bitmapSizeY;}
	
}

/// <summary>
/// A queued grid cell. CompareTo orders points by finalValue ascending, which List.Sort uses to put
/// the best candidate first.
/// </summary>
public class PixelwayPoint : System.IComparable<PixelwayPoint>{
	public int x;
	public int y;
	public int finalValue;
	public int w;
	public PixelwayPoint(int x, int y, int waypointlength, int finalvalue){
		this.x = x;
		this.y = y;
		this.finalValue = finalvalue;
		this.w = waypointlength;
	}
	
	public int CompareTo(PixelwayPoint other){ return finalValue - other.finalValue;}
	
	public string toString(){
		return x + "," + y + ":f = " + finalValue + ",w = " + w;
	}
}
