// The levels, built in code in the place of Unity's scene files: each object, its components and
// their fields, from the real classes of src/. Art and sound are blank placeholders with names;
// the scene bitmaps carry data and are drawn as rectangles.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class Levels {
    internal static void Register() {
        if (Host.levels.Count > 0) return;
        Host.levels.Add(new KeyValuePair<string, Action>("startmenu", StartMenu));
        Host.levels.Add(new KeyValuePair<string, Action>("cutscene", Cutscene));
        Host.levels.Add(new KeyValuePair<string, Action>("theOneScene", TheOneScene));
        Host.levels.Add(new KeyValuePair<string, Action>("endcutscene", EndCutscene));
    }

    // A Unity unit is 6 full-size pixels: x = (ux+160)*6, y = (uy+90)*6-80.
    static Vector3 At(float px, float py, float z) { return new Vector3(px / 6f - 160, (py + 80) / 6f - 90, z); }

    static GameObject Obj(string name, Transform parent = null, Vector3 position = default(Vector3)) {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }

    static Texture2D Plain(string name, Color color) {
        Texture2D tex = Tex(name);
        tex.SetPixel(0, 0, color);
        return tex;
    }

    static Texture2D[] Frames(string name, int count) {
        return Enumerable.Range(1, count).Select(i => Tex(name + " " + i)).ToArray();
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static Renderer Sprite(GameObject go, Texture texture, Color colour) {
        Renderer r = go.Add<Renderer>();
        r.material.mainTexture = texture;
        r.material.color = colour;
        return r;
    }

    static Renderer Sprite(GameObject go, string texture) { return Sprite(go, Tex(texture), Color.white); }

    static AudioSource Source(GameObject go, AudioClip clip = null, float volume = 1f) {
        AudioSource source = go.Add<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        return source;
    }

    static T[] Of<T>(params T[] items) { return items; }

    static readonly Color black = new Color(0, 0, 0, 1);
    static readonly Color clear = new Color(1, 1, 1, 0);

    static void StartMenu() {
        GameObject menu = Obj("startmenu");
        AudioSource source = Source(menu);
        AudioClip hover = Clip("hover");
        playbutton play = Obj("play", menu.transform).Add<playbutton>();
        play.button = play.gameObject;
        play.normalTex = Tex("play");
        play.hoverTex = Tex("play hover");
        play.hover = hover;
        play.source = source;
        Sprite(play.gameObject, play.normalTex, Color.white);
        exitgamebutton quit = Obj("quit", menu.transform).Add<exitgamebutton>();
        quit.button = quit.gameObject;
        quit.normalTex = Tex("quit");
        quit.hoverTex = Tex("quit hover");
        quit.hover = hover;
        quit.source = source;
        Sprite(quit.gameObject, quit.normalTex, Color.white);
        GameObject link = Obj("link", menu.transform);
        Sprite(link, "link");
        link.Add<externbutton>().url = "https://example.org/";
    }

    static void Cutscene() {
        Renderer blackscreen = Sprite(Obj("blackscreen"), Tex("black"), black);
        GUIText loadtext = Obj("loadtext").Add<GUIText>();
        loadtext.color = clear;
        Renderer screen = Sprite(Obj("screen"), "screen");
        startMovie first = Obj("movie1").Add<startMovie>();
        first.blackscreen = blackscreen;
        first.Frames = Frames("olav carries the stone", 4);
        first.objectToAnimate = screen;
        first.loadtext = loadtext;
        first.OlavPutDown = true;
        first.berg = Obj("berg");
        Sprite(first.berg, "stone");
        first.PutDownTime = 2;
        first.distance = -10;
        startMovie second = Obj("movie2").Add<startMovie>();
        second.blackscreen = blackscreen;
        second.Frames = Frames("olav falls asleep", 4);
        second.objectToAnimate = screen;
        second.loadtext = loadtext;
        second.loadGame = true;
        Obj("startsequences").Add<startsequences>().Sequences = Of(first, second);
        GameObject skip = Obj("skipbutton");
        Sprite(skip, Tex("skip"), clear);
        skipbutton button = skip.Add<skipbutton>();
        button.loadtext = loadtext;
        button.blackscreen = blackscreen.gameObject;
    }

    static void EndCutscene() {
        Renderer blackscreen = Sprite(Obj("blackscreen"), Tex("black"), black);
        GameObject olav = Obj("Olav", null, new Vector3(0, -40, 10));
        Sprite(olav, "olav at the end");
        endMovie movie = olav.Add<endMovie>();
        movie.blackscreen = blackscreen;
        movie.berg = Obj("berg", null, new Vector3(20, 0, 10));
        Sprite(movie.berg, "penguin");
        movie.BergTime = 3;
        movie.distance = -20;
        movie.PullUpTime = 3;
        movie.distanceOlav = 30;
        movie.Source = Source(Obj("music"), Clip("credits music"), 0);
        movie.Source.Play();
        movie.logo = Obj("logo");
        Sprite(movie.logo, Tex("logo"), clear);
        movie.logo.Add<Collider>();
        movie.credits = new[] { "credit1", "credit2" }.Select(name => {
            GameObject credit = Obj(name, null, new Vector3(0, -100, 10));
            credit.tag = "credits";
            Sprite(credit, "credits text");
            credit.Add<Collider>();
            credit.Add<TextMesh>().text = name == "credit1" ? "made by the team" : "thanks for playing";
            return credit;
        }).ToArray();
        movie.PullUpTimeCredits = 4;
        movie.distanceCredits = 200;
        Obj("creditsfade").Add<creditscollider>();
        GameObject splash = Obj("creditssplash");
        heartAnimation heart = splash.Add<heartAnimation>();
        heart.Frames = Frames("heart", 2);
        heart.objectToAnimate = Sprite(splash, "heart 1");
        heart.loop = true;
        GameObject snow = Obj("snow");
        Sprite(snow, "snow 1");
        snowbackgroundanims flakes = snow.Add<snowbackgroundanims>();
        flakes.FPS = 4;
        flakes.frames = Frames("snow", 3);
        flakes.loop = true;
        GameObject title = Obj("title");
        title.Add<TextMesh>().text = "The End";
        title.Add<outlinetext>().outline1 = Obj("titleoutline", title.transform).Add<TextMesh>();
    }
}
