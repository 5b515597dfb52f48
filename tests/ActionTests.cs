/*
 * Drives the room object actions of the main level through Game, either by clicks and waits on a
 * running level or by starting an action's coroutine directly and then letting game time pass.
 * Every test builds a new Game, which resets the scripts' statics, and reads results back through
 * named objects, their textures and positions, and each room's objectScripts list. Two tests first
 * overwrite a room's objectScripts array, so the slot swaps are checked against a known order.
 */
using UnityEngine;
using Xunit;

// The object actions in the rooms, and the rules they rest on.
public class ActionTests {

    /// <summary>
    /// Starts the action's doit coroutine, then lets the given seconds of game time pass so it can
    /// finish before the asserts.
    /// </summary>
    static void Start(Game game, ObjectAction action, float seconds) {
        action.StartCoroutine(action.doit());
        game.Run("wait " + seconds);
    }

    [Fact]
    public void RoomObjectsRunTheirActions() {
        Game game = Game.InForest();
        // A second use of the right-edge exit, after the one in InForest, leads on to the river
        // room.
        game.Run("click 1260 180", "wait 14");
        string printed = game.Run("click 900 360", "wait 8");
        Assert.Contains("sound: voice", printed);
        Assert.Contains("sound: calm water (loop)", printed);
        Assert.Null(GameObject.Find("fish"));
        // Clicking the fisher runs its actions (the voice, the looping water sound, the fish
        // removed) and also makes it the target shown in TargetText.
        Assert.Equal("Fisher", Game.Get<TextMesh>("TargetText").text);
        game.Run("click 1086 346", "wait 6");
        // After the lantern click, index 3 of the river's objectScripts holds litlantern's
        // interactable, and its renderer is fully opaque.
        Assert.Same(Game.Get<interactable>("litlantern"), Game.RoomObjects("river").objectScripts[3]);
        Assert.Equal(1f, Game.Get<Renderer>("litlantern").material.color.a);
        // Touching the ford trigger as the Player swaps the river handler's walkable map for the
        // crossed one.
        game.Run("touch ford Player", "wait 0.1");
        Assert.Equal("river crossed walkable", Game.Get<Helper>("/river/scene handler river").walkable.name);
        // A third use of the right exit enters the hall, whose entry path moves the player to x
        // -60 with a rumble and starts the smoke and rocks particles.
        printed = game.Run("click 1260 180", "wait 14");
        Assert.Contains("hallentrypath", printed);
        Assert.Contains("sound: voice", printed);
        Assert.Equal(-60f, Game.Position("Player").x, 1);
        Assert.Contains("sound: rumble", printed);
        Assert.True(GameObject.Find("smoke").particleSystem.playing);
        Assert.True(GameObject.Find("rocks").particleSystem.playing);
        // Three clicks along y 366, two seconds apart, bring the eye texture to its third stage;
        // the loom click then plays its sound and shows the active loom.
        game.Run("click 226 366", "wait 2", "click 426 366", "wait 2", "click 626 366", "wait 2");
        Assert.Equal("eye lights 3", Game.Texture("loomeye"));
        Assert.Contains("sound: loom", game.Run("click 866 393", "wait 2"));
        Assert.Equal("cavehall_b_loomactive", Game.Texture("loom"));
    }

    [Fact]
    public void SwitchingFindsBothSlotsWhenTheObjectToActivateStandsFirst() {
        Game game = new Game("theOneScene");
        switchObjectsAction light = Game.Get<switchObjectsAction>("lantern");
        Objects river = Game.RoomObjects("river");
        // The array starts with toactivate at index 0 and todisable at index 2, and the asserts
        // expect the two exchanged, so both slots must be found, not only the first match.
        river.objectScripts = new[] { light.toactivate, Game.Get<interactable>("boat"), light.todisable };
        Start(game, light, 0.1f);
        Assert.Same(light.todisable, river.objectScripts[0]);
        Assert.Same(light.toactivate, river.objectScripts[2]);
        loominactivescript loom = Game.Get<loominactivescript>("loomcore");
        Objects hall = Game.RoomObjects("hall");
        hall.objectScripts = new[] { loom.toactivate, loom.todisable };
        // No time passes before the assert, so the loom's own switch must have changed the slot
        // before its coroutine first yields.
        loom.StartCoroutine(loom.switchloom());
        Assert.Same(loom.todisable, hall.objectScripts[0]);
    }

    [Fact]
    public void DoorOpensOnceWithAShakeAndClosesOnlyWhenOpen() {
        Game game = new Game("theOneScene");
        GameObject door = GameObject.Find("door");
        float closed = door.transform.position.y;
        // Closing a door that is not open leaves its y unchanged, even after 6 seconds.
        Start(game, door.GetComponent<closeDoorAction>(), 6);
        Assert.Equal(closed, door.transform.position.y);
        openDoorAction open = door.GetComponent<openDoorAction>();
        open.StartCoroutine(open.doit());
        // In the first second the rumble plays and the Background is shaken off x 0; by second 6
        // it is back at 0.
        Assert.Contains("sound: rumble", game.Run("wait 1"));
        Assert.NotEqual(0f, Game.Position("Background").x);
        game.Run("wait 5");
        Assert.Equal(0f, Game.Position("Background").x);
        // A second open still leaves the door 30 above closed, not 60, and a close then returns it
        // to the closed y.
        Start(game, open, 6);
        Assert.Equal(closed + 30, door.transform.position.y, 1);
        Start(game, door.GetComponent<closeDoorAction>(), 6);
        Assert.Equal(closed, door.transform.position.y, 1);
    }

    [Fact]
    public void RiverTriggerChangesTheMapsOnceAndForThePlayerOnly() {
        Game game = new Game("theOneScene");
        Helper river = Game.Get<Helper>("/river/scene handler river");
        // A non-player object touching the ford changes nothing.
        game.Run("touch ford fish", "wait 0.1");
        Assert.Equal("river walkable", river.walkable.name);
        game.Run("touch ford Player", "wait 0.1");
        Assert.Equal("river crossed walkable", river.walkable.name);
        Assert.Equal("river crossed objects", Game.RoomObjects("river").interactBitmap.name);
        // Setting the walkable map by hand and touching again shows the trigger acts only once:
        // the hand-set map stays.
        river.walkable = new Texture2D(1, 1) { name = "later" };
        game.Run("touch ford Player", "wait 0.1");
        Assert.Equal("later", river.walkable.name);
    }

    [Fact]
    public void LoomWakesAtThreeActiveArtefactsAndNotBefore() {
        Game game = new Game("theOneScene");
        loominactivescript loom = Game.Get<loominactivescript>("loomcore");
        // Two starts of artefact1 leave the loom inactive with todisable in hall slot 3; after
        // artefact3 the loom is active, toactivate takes that slot and the eye texture reaches its
        // third stage.
        Start(game, Game.Get<activeartefact>("artefact1"), 0.2f);
        Start(game, Game.Get<activeartefact>("artefact1"), 0.2f);
        Assert.False(loom.loomactive);
        Assert.Same(loom.todisable, Game.RoomObjects("hall").objectScripts[3]);
        Start(game, Game.Get<activeartefact>("artefact3"), 1);
        Assert.True(loom.loomactive);
        Assert.Same(loom.toactivate, Game.RoomObjects("hall").objectScripts[3]);
        Assert.Equal("eye lights 3", Game.Texture("loomeye"));
    }

    [Fact]
    public void StoppedAndDestroyedLoopsEnd() {
        Game game = new Game("theOneScene");
        // initScene on the river starts its loops; one second later neither reports animationDone.
        Game.RoomObjects("river").initScene();
        game.Run("wait 1");
        controlLoopsAction control = Game.Get<controlLoopsAction>("fisher");
        passiveAgressiveLoopAction ripples = control.stopLoops[0];
        passiveAgressiveLoopAction fish = Game.Get<passiveAgressiveLoopAction>("fisher");
        Assert.False(ripples.animationDone || fish.animationDone);
        // After the fisher's loop control and its destroyObjects action, both the listed ripples
        // loop and the fisher's own loop report animationDone.
        Start(game, control, 0.1f);
        Start(game, Game.Get<destroyObjects>("fisher"), 1);
        Assert.True(ripples.animationDone);
        Assert.True(fish.animationDone);
    }

    [Fact]
    public void NewGameFromTheBoatLoadsTheIntro() {
        Game game = new Game("theOneScene");
        // Started directly, the boat's new-game action has the cutscene level loaded within 1.1
        // seconds.
        Game.Get<menuNewGame>("boat").StartCoroutine(Game.Get<menuNewGame>("boat").doit());
        Assert.Contains("loaded level cutscene", game.Run("wait 1.1"));
    }
}
