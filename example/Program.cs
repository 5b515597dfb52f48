// The start: a console host in the Unity player's place. It builds the levels in code (Levels.cs),
// runs frames of 1/50 s and turns typed commands into mouse, key and trigger messages.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Shell {
    /// <summary>
    /// Load looks the name up in Host.levels, so Register must come first; the first frame runs
    /// Start on the level's behaviours before any command arrives.
    /// </summary>
    public Shell(string level) {
        Levels.Register();
        Host.Load(level);
        Host.RunFrame();
    }

    public static void Main() {
        Shell shell = new Shell("startmenu");
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) {
            Host.Print("> " + line);
            shell.Execute(line);
        }
    }

    public void Execute(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0]) {
            case "click":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                // Not hit-tested: the first scene object with an Inputhandler decides, and
                // OnMouseUp goes to its clickLayer's object.
                Inputhandler handler = Host.scene.Select(go => go.GetComponent<Inputhandler>()).FirstOrDefault(h => h != null);
                if (handler == null) {
                    Host.Print("no click layer in this level");
                } else {
                    Host.Send(handler.clickLayer.gameObject, "OnMouseUp");
                }
                break;
            case "move":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "press":
                // The receiver gets down, up and up-as-button in that order, all before the one
                // frame that follows.
                if (InView(words[1])) Send(words[1], null, "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton");
                break;
            case "hover":
                if (InView(words[1])) Send(words[1], null, "OnMouseOver");
                break;
            case "leave":
                if (InView(words[1])) Send(words[1], null, "OnMouseExit");
                break;
            case "key":
                // The key is held only for the frame run at the end of Execute, then cleared.
                Input.keyDown = words[1];
                break;
            case "touch":
                GameObject other = GameObject.Find(words[2]);
                // words[1] receives OnTriggerEnter with words[2]'s Collider; if words[2] has none,
                // Send passes no argument.
                if (Found(other, words[2])) Send(words[1], other.GetComponent<Collider>(), "OnTriggerEnter");
                break;
            case "wait":
                // "wait 1" gives Round(1 / 0.02) = 50: the loop runs 49 frames (i from 50 down to
                // 2) and the frame at the end of Execute is the 50th; "wait 0" runs only that one.
                for (int i = (int)Math.Round(Number(words[1]) / Host.FrameSeconds); i > 1 && !Host.quit; i--) Host.RunFrame();
                break;
            case "look":
                Look(words[1]);
                break;
            case "quit":
                Host.quit = true;
                // Quit and unknown commands return before the closing frame, so no frame runs for
                // them.
                return;
            default:
                Host.Print("unknown command: " + words[0]);
                return;
        }
        // One frame per handled command lets Update, coroutines and queued destroys act on what
        // the command set or sent.
        if (!Host.quit) Host.RunFrame();
        Input.keyDown = null;
    }

    /// <summary>
    /// The invariant culture keeps "0.5" meaning one half whatever the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static bool Found(GameObject go, string name) {
        if (go == null) Host.Print("no active object " + name);
        return go != null;
    }

    // The camera's mouse ray reaches an object in front of it along z when no nearer object that
    // takes mouse messages stands at the same x and y. A level with no camera reaches every object.
    static bool InView(string name) {
        GameObject go = GameObject.Find(name);
        // The first active object with a Camera is the camera; a missing target also passes, so
        // that Send can report it as not found.
        Camera camera = Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        if (go == null || camera == null) return true;
        Vector3 at = go.transform.position;
        float eye = camera.transform.position.z;
        // Camera at z -10 and button at 0: a mouse-handling object at the same x and y at z -5
        // hides the button, one at -12 does not, and a button at -10 or less is always hidden.
        bool hidden = at.z <= eye || Host.scene.Where(other => other != go && other.activeInHierarchy).Any(other => {
            Vector3 p = other.transform.position;
            return p.x == at.x && p.y == at.y && p.z > eye && p.z < at.z && TakesMouse(other);
        });
        if (hidden) Host.Print(name + " is not in view");
        return !hidden;
    }

    static bool TakesMouse(GameObject go) {
        return go.components.OfType<MonoBehaviour>().Any(b => b.enabled && b.GetType().GetMethods(Host.AnyInstance).Any(m => m.Name.StartsWith("OnMouse")));
    }

    static void Send(string name, Collider other, params string[] messages) {
        GameObject go = GameObject.Find(name);
        if (!Found(go, name)) return;
        foreach (string message in messages) {
            if (other == null) Host.Send(go, message);
            else Host.Send(go, message, other);
        }
    }

    // Prints the active flag, position, texture, colour and text of an object, active or not.
    static void Look(string name) {
        // The scene list finds inactive objects by exact name; Find is the fallback for "a/b"
        // paths, which reach active objects only.
        GameObject go = Host.scene.FirstOrDefault(g => g.name == name) ?? GameObject.Find(name);
        if (go == null) {
            Host.Print("no object " + name);
            return;
        }
        Renderer r = go.renderer;
        TextMesh mesh = go.GetComponent<TextMesh>();
        GUIText label = go.GetComponent<GUIText>();
        GUITexture gui = go.GetComponent<GUITexture>();
        Texture texture = r != null ? r.material.mainTexture : gui != null ? gui.texture : null;
        Host.Print(name + ": active " + go.active + ", position " + go.transform.position
            + ", texture " + (texture != null ? texture.name : "none")
            + ", colour " + (r != null ? r.material.color.ToString() : label != null ? label.color.ToString() : "none")
            + (r != null && r.material.textureScale.x < 0 ? ", facing left" : "")
            + ", text \"" + (mesh != null ? mesh.text : "") + "\"");
    }
}
