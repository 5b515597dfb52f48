/*
 * Plays the main level through Game with clicks, mouse moves and waits, and checks the opening,
 * walking and path finding, bitmap reading, the hover cursor, object use and room changes. Most
 * tests start from Game.Opened, which lets the 12 seconds of opening pass before any input, or
 * from Game.InForest, which adds the walk through the right exit. The pathing and bitmap tests
 * build their own objects on the startmenu level and set bitmaps pixel by pixel, so they check the
 * map rules apart from the level's art.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The opening, walking, hover, using objects and changing rooms, and the rules they
// rest on.
public class GameLevelTests {
    static Helper CaveHelper { get { return Game.Get<Helper>("/cave/scene handler cave"); } }

    [Fact]
    public void OpeningFadesInWakesSpeaksSwapsInTheMapsAndTheJournalLands() {
        // Screen height is 960 only while the level builds, then set back to the stub's 720 so
        // later tests see the default.
        Screen.height = 960;
        Game game = new Game("theOneScene");
        Rect view = Game.Get<Camera>("Camera").rect;
        Screen.height = 720;
        // At 1280 by 960 a 16:9 view is 1280 by 720, so the camera rect is 720 / 960 = 0.75 high
        // and starts (1 - 0.75) / 2 = 0.125 up, centred.
        Assert.Equal(0.75f, view.height, 3);
        Assert.Equal(0.125f, view.y, 3);
        // At 1.5 seconds the icicle animation plays; by 4 seconds the player has woken, yawned and
        // spoken, and the cave still uses its dark walkable map.
        game.Run("wait 1.5");
        Assert.True(GameObject.Find("icicle").animation.isPlaying);
        Assert.Contains("sound: yawn", game.Run("wait 2.5"));
        Assert.Equal("Where am I?", Game.Get<TextMesh>("SpeechText").text);
        Assert.Equal("olav wakes 3", Game.Texture("Player"));
        Assert.Equal("cave dark", CaveHelper.walkable.name);
        // Two seconds later the cave's walkable, pathing and object maps have all been swapped to
        // the lit ones.
        game.Run("wait 2");
        Assert.Equal("cave walkable", CaveHelper.walkable.name);
        Assert.Equal("cave pathing", CaveHelper.GetComponent<Pathing>().walkable.name);
        Assert.Equal("cave objects", Game.RoomObjects("cave").interactBitmap.name);
        // The journal then lands with a thud, and by 12.5 seconds the black screen has been
        // removed.
        Assert.Contains("sound: thud", game.Run("wait 4"));
        Assert.Equal("journal on the ground", Game.Texture("journal"));
        game.Run("wait 2.5");
        Assert.Null(GameObject.Find("blackscreen"));
    }

    [Fact]
    public void ClickOnTheFloorWalksThePlayerThereFacingTheWay() {
        Game game = Game.Opened();
        // Half a second in the player is walking; after 6 more seconds it stands at x 0, y about
        // -26.67, with texture scale x 1.
        game.Run("click 640 200", "wait 0.5");
        Assert.StartsWith("olav walks", Game.Texture("Player"));
        game.Run("wait 6");
        Assert.Equal(0f, Game.Position("Player").x, 1);
        Assert.Equal(-26.67f, Game.Position("Player").y, 1);
        Assert.Equal("olav stands", Game.Texture("Player"));
        Assert.Equal(1f, Game.Get<Renderer>("Player").material.textureScale.x);
        // A click to the left flips texture scale x to -1 within 0.2 seconds, which mirrors the
        // sprite to face left.
        game.Run("click 400 200", "wait 0.2");
        Assert.Equal(-1f, Game.Get<Renderer>("Player").material.textureScale.x);
    }

    [Fact]
    public void ClickMidWalkRedirects() {
        Game game = Game.Opened();
        // The click one second into the walk replaces the target, so the player ends at the second
        // point, y about -1.67, not the first.
        game.Run("click 640 200", "wait 1", "click 640 300", "wait 8");
        Assert.Equal(0f, Game.Position("Player").x, 1);
        Assert.Equal(-1.67f, Game.Position("Player").y, 1);
        // An interrupt during the start-up animation stops the walk it cuts.
        PlayerScript player = Game.Get<PlayerScript>("Player");
        player.StartCoroutine(player.followPath(new List<Vector2> { new Vector2(1200, 400) }));
        player.interrupt();
        // As the walk was stopped, the player is still at x 0 a second later.
        game.Run("wait 1");
        Assert.Equal(0f, Game.Position("Player").x, 1);
    }

    [Fact]
    public void ScreenPixelsScaleToTheFullSizeBitmap() {
        new Game("theOneScene");
        // Both inputs scale by 1.5, 640 to 960 and 360 to 540, through the int and the float
        // overloads alike.
        Assert.Equal(960, CaveHelper.currentPixelToFullSizePixel(640));
        Assert.Equal(540, CaveHelper.currentPixelToFullSizePixel(360f));
    }

    [Fact]
    public void ClickWithNoRouteOrInTheInventoryCornerDoesNothing() {
        Game game = Game.Opened();
        Vector3 start = Game.Position("Player");
        // The point 1066, 500 has no route: the click must neither throw nor move the player.
        Assert.DoesNotContain("Exception", game.Run("click 1066 500", "wait 1"));
        Assert.Equal(start, Game.Position("Player"));
        // After the stone's voice line the same unreachable click plays no voice and still throws
        // nothing.
        Assert.Contains("sound: voice", game.Run("click 500 366", "wait 3"));
        string printed = game.Run("click 1066 500", "wait 3");
        Assert.DoesNotContain("sound: voice", printed);
        Assert.DoesNotContain("Exception", printed);
        // A click at 200, 66 lies in the inventory corner and is not handled at all.
        Assert.DoesNotContain("Start Handling a click", game.Run("click 200 66", "wait 1"));
        Assert.Equal(start, Game.Position("Player"));
    }

    [Fact]
    public void PathingFindsARouteAroundAWallAndNoneIntoAClosedArea() {
        new Game("startmenu");
        Pathing pathing = new GameObject("pathing").Add<Pathing>();
        // The bitmap size matches the 10 by 10 texture, with a ratio of 1.
        pathing.bitmapSizeX = 10;
        pathing.bitmapSizeY = 10;
        pathing.mini_bitmap_ratio = 1;
        pathing.walkable = new Texture2D(10, 10);
        // White pixels block: column 5 is walled from y 0 to 8, leaving only y 9 open, so the
        // route to (8, 1) must pass (5, 9), touch only pixels of grayscale 0 and end at the
        // target.
        for (int y = 0; y < 9; y++) pathing.walkable.SetPixel(5, y, Color.white);
        List<Vector2> path = pathing.pathing(8, 1, 1, 1);
        Assert.Contains(path, p => p.x == 5 && p.y == 9);
        Assert.DoesNotContain(path, p => pathing.walkable.GetPixel((int)p.x, (int)p.y).grayscale != 0);
        Assert.Equal(new Vector2(8, 1), path[path.Count - 1]);
        // Walls along y 6 and x 6, from 6 to 9, close off the corner x 7 to 9, y 7 to 9; (8, 8)
        // inside it gives null, not an empty list.
        for (int i = 6; i < 10; i++) {
            pathing.walkable.SetPixel(i, 6, Color.white);
            pathing.walkable.SetPixel(6, i, Color.white);
        }
        Assert.Null(pathing.pathing(8, 8, 1, 1));
    }

    [Fact]
    public void BitmapsDecodeWalkableBlockedExitsAndObjects() {
        new Game("startmenu");
        GameObject go = new GameObject("handler");
        Helper helper = go.Add<Helper>();
        Objects objects = go.Add<Objects>();
        helper.objects = objects;
        // Three object slots but no interact bitmap yet, and a position then gives -1.
        objects.objectScripts = new interactable[3];
        Assert.Equal(-1, objects.getObjectAtPosition(0, 0));
        helper.walkable = new Texture2D(4, 1);
        helper.walkable.SetPixel(1, 0, Color.white);
        helper.walkable.SetPixel(2, 0, new Color(2.5f / 8, 2.5f / 8, 2.5f / 8, 1));
        objects.interactBitmap = new Texture2D(4, 1);
        objects.interactBitmap.SetPixel(3, 0, new Color(5.5f / 8, 5.5f / 8, 5.5f / 8, 1));
        objects.maxGreyScale = 2;
        // Per pixel: black at x 0 gives 1, white at x 1 gives 0, the 2.5/8 gray at x 2 gives 4,
        // which getNextSceneIndex maps to scene 1, and x 3, over the 5.5/8 object pixel, gives 2.
        Assert.Equal(new[] { 1, 0, 4, 2 }, new[] { 0, 1, 2, 3 }.Select(x => helper.checkbitmaps(x, 0)));
        Assert.Equal(1, helper.getNextSceneIndex(2, 0));
        // The object pixel maps to slot 2 while maxGreyScale is 2; at maxGreyScale 1 the same
        // pixel reads as no object.
        Assert.Equal(2, objects.getObjectAtPosition(3, 0));
        Assert.Equal(-1, objects.getObjectAtPosition(0, 0));
        objects.maxGreyScale = 1;
        Assert.Equal(-1, objects.getObjectAtPosition(3, 0));
    }

    [Fact]
    public void CursorShowsWhatLiesUnderTheMouse() {
        Game game = Game.Opened();
        string Cursor() { return Game.Get<GUITexture>("Cursor").texture.name; }
        // Shoes over floor, gear over an object (which also names it in ObjectText), an exit
        // cursor whose frame changes within 0.2 seconds, and none where nothing can be done.
        game.Run("move 640 200");
        Assert.Equal("shoes cursor", Cursor());
        game.Run("move 500 366");
        Assert.Equal("gear cursor", Cursor());
        Assert.Equal("Cold stone", Game.Get<TextMesh>("ObjectText").text);
        game.Run("move 1260 180", "wait 0.2");
        string frame = Cursor();
        Assert.StartsWith("right exit cursor", frame);
        game.Run("wait 0.2");
        Assert.NotEqual(frame, Cursor());
        game.Run("move 640 600");
        Assert.Equal("no cursor", Cursor());
        // With input off, even the floor shows no cursor.
        Inputhandler.activated = false;
        game.Run("move 640 200");
        Assert.Equal("no cursor", Cursor());
    }

    [Fact]
    public void ClickOnAnObjectWalksToItTargetsItAndRunsItsActions() {
        Game game = Game.Opened();
        // Clicking the journal walks the player to it, makes it the target, shows the inventory
        // journal, hides the one on the ground and sets the cave's maxGreyScale to 0.
        game.Run("click 686 146", "wait 6");
        Assert.Equal(11.67f, Game.Position("Player").x, 1);
        Assert.Equal(-46.67f, Game.Position("Player").y, 1);
        Assert.Equal("Journal", Game.Get<TextMesh>("TargetText").text);
        Assert.True(GameObject.Find("guijournal").active);
        Assert.Equal(0f, Game.Get<Renderer>("journal").material.color.a);
        Assert.Equal(0, Game.RoomObjects("cave").maxGreyScale);
    }

    [Fact]
    public void ExitChangesTheRoomMusicAndBindingsAndRunsEntryHooks() {
        Game game = Game.InForest();
        Inputhandler input = Game.Get<Inputhandler>("Camera");
        // After the exit the forest is at z 0 and the cave pushed back to z -5000, the forest
        // music is on the second source with the first cleared, and cursor, player and input all
        // use the forest's handler and objects.
        Assert.Equal("forest", input.currentScene.name);
        Assert.Equal(0f, Game.Position("forest").z);
        Assert.Equal(-5000f, Game.Position("cave").z);
        Assert.Equal("forest music", input.Source2.clip.name);
        Assert.Null(input.Source1.clip);
        Assert.Null(GameObject.Find("blackscreen"));
        Helper forest = Game.Get<Helper>("/forest/scene handler forest");
        Assert.Same(forest, Game.Get<CursorScript>("Cursor").helper);
        Assert.Same(forest, Game.Get<PlayerScript>("Player").helper);
        Assert.Same(forest.objects, input.objects);
        // The forest entry puts the player at x -135 and scales it to 0.9.
        Assert.Equal(-135f, Game.Position("Player").x, 1);
        Assert.Equal(0.9f, GameObject.Find("Player").transform.localScale.x);
        // Leaving by the left edge returns to the cave, with its music on the first source and the
        // player at x 135.
        game.Run("move 20 180", "wait 0.2");
        Assert.StartsWith("left exit cursor", Game.Get<GUITexture>("Cursor").texture.name);
        game.Run("click 20 180", "wait 14");
        Assert.Equal("cave", input.currentScene.name);
        Assert.Equal("cave music", input.Source1.clip.name);
        Assert.Equal(135f, Game.Position("Player").x, 1);
    }

    [Fact]
    public void FirstEntryHooksRunOnceAndEachEntryHooksAlways() {
        Game game = new Game("theOneScene");
        Objects river = Game.RoomObjects("river");
        Objects forest = Game.RoomObjects("forest");
        Transform player = GameObject.Find("Player").transform;
        float x = Game.Position("eskimo").x;
        // Two initScene calls on the river must run its first-entry hook once: the eskimo moves 50
        // over the following seconds, not 100.
        river.initScene();
        river.initScene();
        game.Run("wait 6");
        Assert.Equal(x + 50, Game.Position("eskimo").x, 1);
        // The forest's scale hook runs on every entry, each time setting the reset scale back to
        // 0.9.
        for (int entry = 0; entry < 2; entry++) {
            player.localScale = new Vector3(1, 1, 1);
            forest.initScene();
            Assert.Equal(0.9f, player.localScale.x);
        }
    }
}
