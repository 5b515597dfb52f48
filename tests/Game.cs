// Test helper: one level of the example, driven by typed commands, with what it prints.
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game {
    readonly StringWriter output = new StringWriter();
    readonly Shell shell;

    // The scripts' statics outlive a level load, as in Unity; each test starts from a new game.
    public Game(string level) {
        Inputhandler.activated = true;
        Inputhandler.luteFound = false;
        Inputhandler.wieldingLute = false;
        Time.timeScale = 1;
        var spells = typeof(Journal).GetField("knownSpells", BindingFlags.NonPublic | BindingFlags.Static);
        ((System.Collections.IList)spells.GetValue(null)).Clear();
        Host.output = output;
        shell = new Shell(level);
        output.GetStringBuilder().Clear();
    }

    // Runs the commands and returns what was printed since the last run.
    public string Run(params string[] commands) {
        foreach (string command in commands) shell.Execute(command);
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    // The game level after its opening, and in the forest (the second room).
    public static Game Opened() {
        Game game = new Game("theOneScene");
        game.Run("wait 12");
        return game;
    }

    public static Game InForest() {
        Game game = Opened();
        game.Run("click 1260 180", "wait 14");
        return game;
    }

    // In the forest with the lute picked up and the door as the spell target.
    public static Game AtDoor() {
        Game game = InForest();
        game.Run("click 683 180", "wait 6", "click 1040 393", "wait 6");
        return game;
    }

    public static Vector3 Position(string name) { return GameObject.Find(name).transform.position; }

    public static string Texture(string name) { return GameObject.Find(name).renderer.material.mainTexture.name; }

    public static T Get<T>(string name) where T : Component {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Objects RoomObjects(string room) { return Get<Objects>("/" + room + "/Layers/Objects " + room); }
}
