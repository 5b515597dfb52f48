/*
 * Drives the pause menu and the ending of the main level through key presses, button presses and
 * clicks, and checks time scale, menu positions, audio and the current room's maps. Pausing shows
 * as Time.timeScale 0 with the menu moved to z 0, and resuming brings back 1 and z -120. The
 * ending test walks the whole route from the forest through river and hall, then waits for the
 * credits level to load.
 */
using UnityEngine;
using Xunit;

// The pause menu and the ending, and the rules they rest on.
public class PauseEndingTests {
    static GameObject Cave { get { return GameObject.Find("cave"); } }

    [Fact]
    public void PauseMenuPausesResumesMutesAndExitsToTheStartMenu() {
        Game game = Game.Opened();
        // Escape opens the menu and stops time and the room music; a second escape resumes and
        // replays the cave music.
        game.Run("key escape");
        Assert.True(Game.Get<gamemenu>("gamemenu").menuactive);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, Game.Position("gamemenu").z);
        Assert.False(Game.Get<Inputhandler>("Camera").Source1.playing);
        Assert.Contains("sound: cave music", game.Run("key escape"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-120f, Game.Position("gamemenu").z);
        // Mute turns the camera's AudioListener off and distantlistener on, with the label flipped
        // to unmute; pressing it again undoes both.
        game.Run("press menubutton", "press mute");
        Assert.Equal("unmute", Game.Get<TextMesh>("mute").text);
        Assert.False(Game.Get<AudioListener>("Camera").enabled);
        Assert.True(Game.Get<AudioListener>("distantlistener").enabled);
        game.Run("press mute");
        Assert.Equal("mute", Game.Get<TextMesh>("mute").text);
        Assert.True(Game.Get<AudioListener>("Camera").enabled);
        game.Run("press continue");
        Assert.False(Game.Get<gamemenu>("gamemenu").menuactive);
        Assert.Equal(1f, Time.timeScale);
        // Exit only asks, bringing yes forward to z -5; yes then loads the start menu with time
        // scale back at 1.
        game.Run("key escape", "press exit");
        Assert.Equal(-5f, GameObject.Find("yes").transform.localPosition.z);
        Assert.Contains("loaded level startmenu", game.Run("press yes"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseBlanksAndRestoresTheMapsAndTimeAndExitOnlyAsks() {
        Game game = Game.Opened();
        Helper helper = Cave.GetComponentInChildren<Helper>();
        Texture2D walkable = helper.walkable;
        // While paused the room's walkable, pathing and object maps are swapped for plain menu
        // white and black ones, so a floor click cannot move the player.
        game.Run("key escape");
        Assert.Equal("menu white", helper.walkable.name);
        Assert.Equal("menu white", Cave.GetComponentInChildren<Pathing>().walkable.name);
        Assert.Equal("menu black", Cave.GetComponentInChildren<Objects>().interactBitmap.name);
        Vector3 player = Game.Position("Player");
        game.Run("click 640 200", "wait 2");
        Assert.Equal(player, Game.Position("Player"));
        // Exit brings up the question and moves continue back to z 25; no level loads.
        string printed = game.Run("press exit");
        Assert.DoesNotContain("loaded level", printed);
        Assert.Equal(25f, GameObject.Find("continue").transform.localPosition.z);
        // No restores the very walkable texture, the pathing and object maps, time scale 1 and
        // continue's z of -5.
        game.Run("press no");
        Assert.Same(walkable, helper.walkable);
        Assert.Equal("cave pathing", Cave.GetComponentInChildren<Pathing>().walkable.name);
        Assert.Equal("cave objects", Cave.GetComponentInChildren<Objects>().interactBitmap.name);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-5f, GameObject.Find("continue").transform.localPosition.z);
    }

    [Fact]
    public void MouseReachesOnlyWhatTheCameraSees() {
        Game game = Game.Opened();
        // With the menu at z -120 and the journal closed, continue, lute and journalexit are out
        // of view, so none of them acts.
        Assert.Contains("continue is not in view", game.Run("press continue", "press lute", "press journalexit", "wait 1"));
        Assert.Equal(-120f, Game.Position("gamemenu").z);
        Assert.False(Inputhandler.wieldingLute);
        Assert.True(Inputhandler.activated);
        game.Run("click 640 200", "wait 6");
        Assert.Equal(0f, Game.Position("Player").x, 1);
        game.Run("key escape");
        // Yes cannot be reached until exit brings it into view.
        Assert.DoesNotContain("loaded level", game.Run("press yes"));
        Assert.Contains("loaded level startmenu", game.Run("press exit", "press yes"));
    }

    [Fact]
    public void PortalEndsTheGameAndLoadsTheCredits() {
        // The ending music takes the free source, here the second, and clears the other's clip.
        Game game = Game.Opened();
        endingMusic music = Game.Get<endingMusic>("portal");
        music.StartCoroutine(music.playmusic());
        game.Run("wait 2.5");
        Assert.Equal("ending music", music.Source2.clip.name);
        Assert.Null(music.Source1.clip);
        game = Game.InForest();
        // Two more right exits reach the hall, where the click at 1100, 393 starts the ending.
        game.Run("click 1260 180", "wait 14", "click 1260 180", "wait 14", "click 1100 393", "wait 7");
        // The hall then has no clickable objects, shows its destroyed background, loses the loom
        // eye and stops the smoke from looping.
        Assert.Equal("no objects", Game.RoomObjects("hall").interactBitmap.name);
        Assert.Equal("hall destroyed", Game.Texture("/hall/Layers/Background"));
        Assert.Equal("olav at the end", Game.Texture("Player"));
        Assert.Equal(115f, Game.Position("Player").x, 1);
        Assert.Null(GameObject.Find("loomeye"));
        Assert.False(GameObject.Find("smoke").particleSystem.loop);
        // The ending music plays by 11 seconds, the black overlay and glows are up by 14, and the
        // end credits load by 20.
        Assert.Contains("sound: ending music", game.Run("wait 11"));
        game.Run("wait 3");
        Assert.True(GameObject.Find("BLACK").active);
        Assert.True(Game.Get<Renderer>("shine1").material.color.a > 0.5f);
        Assert.True(Game.Get<Renderer>("artefact2").material.color.a > 0.5f);
        Assert.Contains("loaded level endcutscene", game.Run("wait 6"));
    }
}
