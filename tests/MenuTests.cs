/*
 * Loads the start menu, intro cutscene and end credits levels and checks them through presses,
 * hovers, touches and waits. The tests read what the host printed, such as sounds, opened links
 * and level loads, and the textures, alphas and positions of named objects.
 */
using UnityEngine;
using Xunit;

// The start menu, the intro and the end credits.
public class MenuTests {
    [Fact]
    public void StartMenuHoversOncePlaysLinksAndQuits() {
        Game game = new Game("startmenu");
        // A second hover over the hovered button prints nothing, so exactly one sound line
        // appears; carriage returns are stripped so the check does not rest on the line ending.
        Assert.Equal("sound: hover\n", game.Run("hover play", "hover play").Replace("\r", ""));
        Assert.Equal("play hover", Game.Texture("play"));
        game.Run("leave play");
        Assert.Equal("play", Game.Texture("play"));
        Assert.Contains("open url: https://example.org/", game.Run("press link"));
        Assert.Contains("loaded level cutscene", game.Run("press play"));
        // Quit sets the static Host.quit, which outlives the Game, so the test sets it back
        // afterward.
        game = new Game("startmenu");
        game.Run("press quit");
        Assert.True(Host.quit);
        Host.quit = false;
    }

    [Fact]
    public void IntroPlaysItsMoviesInTurnThenLoadsTheGame() {
        Game game = new Game("cutscene");
        // By 9.2 seconds exactly one movie has started and finished, and the second is still on a
        // frame of the first movie.
        string printed = game.Run("wait 9.2");
        Assert.Single(printed.Split('\n'), line => line.Trim() == "startingmovie");
        Assert.True(Game.Get<startMovie>("movie1").moviefinished);
        Assert.False(Game.Get<startMovie>("movie2").moviefinished);
        Assert.Equal("olav carries the stone 4", Game.Texture("screen"));
        // 1.8 seconds later the next movie has started, and the game level loads within 11 seconds
        // more.
        printed = game.Run("wait 1.8");
        Assert.Contains("startingmovie", printed);
        Assert.StartsWith("olav falls asleep", Game.Texture("screen"));
        Assert.Contains("loaded level theOneScene", game.Run("wait 11"));
    }

    [Fact]
    public void SkipButtonFadesInAfterSixSecondsAndSkips() {
        Game game = new Game("cutscene");
        // The skip button is invisible at 5.9 seconds and fully shown by 7.9; pressing it shows
        // the load text within 1.7 seconds and loads the game by 2.9.
        game.Run("wait 5.9");
        Assert.Equal(0f, Game.Get<Renderer>("skipbutton").material.color.a, 3);
        game.Run("wait 2");
        Assert.Equal(1f, Game.Get<Renderer>("skipbutton").material.color.a, 3);
        game.Run("press skipbutton", "wait 1.7");
        Assert.Equal(1f, Game.Get<GUIText>("loadtext").color.a);
        Assert.Contains("loaded level theOneScene", game.Run("wait 1.2"));
    }

    [Fact]
    public void CreditsRollSpeedUpTheHeartAndReturnToTheStartMenu() {
        Game game = new Game("endcutscene");
        // At 4.5 seconds the black screen has faded, the music is partway up and the scenery is in
        // place.
        game.Run("wait 4.5");
        Assert.False(GameObject.Find("blackscreen").renderer.material.color.a > 0.01f);
        Assert.InRange(Game.Get<AudioSource>("music").volume, 0.3f, 0.5f);
        Assert.Equal(-20f, Game.Position("berg").y, 1);
        Assert.Equal(-10f, Game.Position("Olav").y, 1);
        Assert.Equal("The End", Game.Get<TextMesh>("titleoutline").text);
        game.Run("wait 13.5");
        Assert.Equal(1f, Game.Get<Renderer>("logo").material.color.a, 2);
        // The heart animation runs at 6 FPS until the credits roll, then speeds up; the start menu
        // loads at 28 seconds.
        Assert.Equal(6f, Game.Get<heartAnimation>("creditssplash").FPS);
        game.Run("wait 5.5");
        Assert.Equal(100f, Game.Position("credit1").y, 1);
        Assert.True(Game.Get<heartAnimation>("creditssplash").FPS > 6);
        Assert.StartsWith("snow", Game.Texture("snow"));
        Assert.Contains("loaded level startmenu", game.Run("wait 4.5"));
    }

    [Fact]
    public void CreditsColliderFadesCreditsOnly() {
        Game game = new Game("endcutscene");
        // Credit1 drops to alpha 0.01 after 2.1 seconds, the untouched credit2 stays at 1 and the
        // logo, though touched too, reads 0.
        game.Run("touch creditsfade logo", "touch creditsfade credit1", "wait 2.1");
        Assert.Equal(0.01f, Game.Get<Renderer>("credit1").material.color.a, 3);
        Assert.Equal(1f, Game.Get<Renderer>("credit2").material.color.a);
        Assert.Equal(0f, Game.Get<Renderer>("logo").material.color.a);
    }
}
