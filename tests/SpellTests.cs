/*
 * Checks the lute, the note buttons, melody casting and the journal of spells by playing the main
 * level through Game. Many tests start from Game.AtDoor, which also picks up the lute and makes
 * the stone door the target. Inputhandler.luteFound and wieldingLute are statics that Game resets,
 * and one test sets luteFound before loading the level to act as an earlier game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The lute, spells, melodies and the journal, and the rules they rest on.
public class SpellTests {
    static string Page(int i) { return Game.Texture("page" + i); }

    [Fact]
    public void LuteIsPickedUpWieldedAndPutAwayByTheNextClick() {
        Game game = Game.InForest();
        // The lute lies at z -30 before it is picked up and at z 30 after.
        Assert.Equal(-30f, Game.Position("lute").z);
        game.Run("click 683 180", "wait 6");
        Assert.True(Inputhandler.luteFound);
        Assert.Equal(30f, Game.Position("lute").z);
        // Wielding adds a hookup, changes the player's texture and brings noteA forward to z 40,
        // nearly opaque.
        Assert.Contains("hookup added", game.Run("press lute", "wait 1.5"));
        Assert.True(Inputhandler.wieldingLute);
        Assert.Equal("olav wields the lute 3", Game.Texture("Player"));
        Assert.Equal(40f, Game.Position("noteA").z, 1);
        Assert.True(Game.Get<Renderer>("noteA").material.color.a > 0.9f);
        // The next click calls that hookup, which puts the lute away, fades the notes to alpha 0
        // or below and moves them back to z -20.
        Assert.Contains("Calling a Hookup", game.Run("click 640 200", "wait 2"));
        Assert.False(Inputhandler.wieldingLute);
        Assert.Equal(-20f, Game.Position("noteA").z, 1);
        Assert.True(Game.Get<Renderer>("noteA").material.color.a <= 0);
    }

    [Fact]
    public void LuteFoundInAnEarlierGameShowsAtOnceAndWieldsBeforeAnyClick() {
        Game game = new Game("startmenu");
        // With luteFound set before the level loads, the lute shows at once and can be wielded
        // with no pick-up click.
        Inputhandler.luteFound = true;
        Application.LoadLevel("theOneScene");
        game.Run("wait 12");
        Assert.Equal(30f, Game.Position("lute").z);
        Assert.DoesNotContain("Exception", game.Run("press lute", "wait 1.5"));
        Assert.True(Inputhandler.wieldingLute);
    }

    [Fact]
    public void KnownMelodyCastsItsSpellOnTheTargetWithSuccess() {
        Game game = Game.AtDoor();
        Assert.Equal("Stone door", Game.Get<TextMesh>("TargetText").text);
        float closed = Game.Position("door").y;
        // A, D, A, C shows the four note symbols in order; within 1.2 seconds the success sound
        // plays and the target's spell action runs, and 6 seconds later the door is 30 higher.
        game.Run("press lute", "wait 1.5", "press noteA", "press noteD", "press noteA", "press noteC");
        Assert.Equal(new[] { "button a", "button d", "button a", "button c" }, Enumerable.Range(1, 4).Select(i => Game.Texture("symbol" + i)));
        string printed = game.Run("wait 1.2");
        Assert.Contains("sound: spell success", printed);
        Assert.Contains("doin it in WaitForSpellAction", printed);
        Assert.StartsWith("success", Game.Texture("spelleffect"));
        game.Run("wait 6");
        Assert.Equal(closed + 30, Game.Position("door").y, 1);
    }

    [Fact]
    public void SpellWithoutHookOrNotesWithoutMelodyFailAndNotesWaitForTheCast() {
        Game game = Game.AtDoor();
        float closed = Game.Position("door").y;
        // Notes pressed without wielding the lute still end in a cast that fails, and a fifth note
        // pressed before that cast plays no new sound.
        game.Run("press noteD", "press noteF", "press noteF", "press noteA");
        Assert.DoesNotContain("new sound", game.Run("press noteC"));
        string printed = game.Run("wait 1.2");
        Assert.Contains("sound: spell fail", printed);
        Assert.DoesNotContain("doin it", printed);
        game.Run("wait 2.5");
        // Four C notes are no known melody and fail too, and the door never moves.
        Assert.Contains("sound: spell fail", game.Run("press noteC", "press noteC", "press noteC", "press noteC"));
        game.Run("wait 6");
        Assert.Equal(closed, Game.Position("door").y);
    }

    [Fact]
    public void MelodyIsTaughtIntoTheJournalWhichOpensWithInputOff() {
        Game game = Game.Opened();
        // Take the journal, go to the forest, take the lute and hover the door, which shows the
        // gear cursor, then go on to the river.
        game.Run("click 686 146", "wait 6", "click 1260 180", "wait 14", "click 683 180", "wait 6", "move 1040 393");
        Assert.Equal("gear cursor", Game.Get<GUITexture>("Cursor").texture.name);
        game.Run("click 1260 180", "wait 14");
        // This click teaches a melody: its notes sound in order, a flying note appears, page 1
        // gets the open and close spells and the inventory journal shows new spells.
        string printed = game.Run("click 433 376", "wait 3.5");
        Assert.Contains("sound: a\nsound: d", printed.Replace("\r", ""));
        Assert.NotNull(GameObject.Find("flying a(Clone)"));
        Assert.Equal("open close", Page(1));
        Assert.Equal("journal new spells", Game.Texture("guijournal"));
        // Opening the big journal turns input off, so a floor click leaves the player still;
        // journalexit turns it back on and moves the journal to z -500.
        game.Run("wait 5", "press guijournal", "wait 3");
        Assert.False(Inputhandler.activated);
        Assert.Equal(20f, Game.Position("bigJournal").z);
        Assert.Equal("journal", Game.Texture("guijournal"));
        Vector3 player = Game.Position("Player");
        game.Run("click 640 200", "wait 2");
        Assert.Equal(player, Game.Position("Player"));
        game.Run("press journalexit", "wait 3");
        Assert.True(Inputhandler.activated);
        Assert.Equal(-500f, Game.Position("bigJournal").z);
    }

    [Fact]
    public void JournalKeepsOpposingSpellsOnOnePageOnceAndOnlyOnceFound() {
        Game game = new Game("theOneScene");
        Journal journal = Game.Get<Journal>("bigJournal");
        // Before the inventory journal is active, addspell leaves page 1 empty.
        journal.addspell("open", "adac", "close");
        Assert.Equal("empty page", Page(1));
        journal.guijournal.SetActive(true);
        game.Run("wait 0.1");
        // Once active, open and its opposite close share page 1; adding close, or open again,
        // takes no new page, so page 2 stays empty until sleep and wake.
        journal.addspell("open", "adac", "close");
        Assert.Equal("open close", Page(1));
        journal.addspell("close", "cada", "open");
        journal.addspell("open", "adac", "close");
        Assert.Equal("empty page", Page(2));
        journal.addspell("sleep", "agfd", "wake");
        Assert.Equal("sleep wake", Page(2));
    }

    [Fact]
    public void CampfireSleepAndWakeTeachTheirMelodiesAndSwapTheMaps() {
        Game game = Game.InForest();
        // Activated by hand so that taught spells reach the pages.
        Game.Get<Journal>("bigJournal").guijournal.SetActive(true);
        // The campfire click in the hall puts the player to sleep with the black screen, the
        // asleep map and sleep and wake on page 1.
        game.Run("click 1260 180", "wait 14", "click 1260 180", "wait 14", "click 300 346", "wait 6");
        Helper hall = Game.Get<Helper>("/hall/scene handler hall");
        Assert.True(GameObject.Find("blackscreen").active);
        Assert.Equal("asleep", hall.walkable.name);
        Assert.Equal("sleep wake", Page(1));
        // After 20 seconds the player wakes, the hall map returns and page 2 stays empty, so
        // waking added no page.
        game.Run("wait 20");
        Assert.Null(GameObject.Find("blackscreen"));
        Assert.Equal("hall walkable", hall.walkable.name);
        Assert.Equal("empty page", Page(2));
    }
}
