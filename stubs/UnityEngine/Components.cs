// Stand-in for UnityEngine (Unity 4): assets and the built-in components the scripts use.
// Nothing is drawn, heard or simulated; a played clip prints one line.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Texture : Object {
    }

    // Pixels carry data here (the scene bitmaps), stored as indexes into the colours used;
    // GetPixel clamps to the edge.
    public class Texture2D : Texture {
        internal readonly int width, height;
        readonly byte[] pixels;
        readonly List<Color> palette = new List<Color> { new Color(0, 0, 0, 0) };

        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height];
        }

        public void SetPixel(int x, int y, Color color) {
            int index = palette.FindIndex(c => c.r == color.r && c.g == color.g && c.b == color.b && c.a == color.a);
            if (index < 0) {
                index = palette.Count;
                palette.Add(color);
            }
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = (byte)index;
        }

        public Color GetPixel(int x, int y) {
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return palette[pixels[y * width + x]];
        }
    }

    public class Material : Object {
        public Color color = Color.white;
        public Texture mainTexture;
        internal Vector2 textureScale = new Vector2(1, 1);

        /// <summary>
        /// The property name is ignored and one scale serves every texture of the material, unlike
        /// Unity, which keeps a scale per texture property.
        /// </summary>
        public void SetTextureScale(string propertyName, Vector2 scale) { textureScale = scale; }
    }

    public class Renderer : Component {
        public Material material = new Material();

        internal override Component CloneTo(GameObject target) {
            Renderer clone = (Renderer)base.CloneTo(target);
            clone.material = new Material { color = material.color, mainTexture = material.mainTexture, textureScale = material.textureScale };
            return clone;
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        float sourceVolume = 1f;
        public AudioClip clip;
        public bool loop;
        internal bool playing;

        public float volume { get { return sourceVolume; } set { sourceVolume = Math.Clamp(value, 0f, 1f); } }

        public void Play() {
            if (clip == null) return;
            playing = true;
            Host.Print("sound: " + clip.name + (loop ? " (loop)" : ""));
        }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// volumeScale is ignored here, while Unity scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) {
            if (clip != null) Host.Print("sound: " + clip.name);
        }
        /// <summary>
        /// Only prints here; Unity plays the clip from a temporary object at the given position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
            if (clip != null) Host.Print("sound: " + clip.name);
        }
    }

    public class AudioListener : Behaviour {
    }

    // isPlaying stays true for the clip's length in scaled seconds.
    public class Animation : Component {
        internal float length = 1f;
        double endTime = double.MinValue;

        public bool isPlaying { get { return Host.time < endTime; } }
        /// <summary>
        /// Always returns true here; Unity returns false when there is no clip to play.
        /// </summary>
        public bool Play() {
            endTime = Host.time + length;
            return true;
        }
    }

    public class ParticleSystem : Component {
        public bool loop = true;
        internal bool playing;

        public void Play() { playing = true; }
    }

    public class Light : Behaviour {
    }

    public class Camera : Behaviour {
        public Rect rect = new Rect(0, 0, 1, 1);
        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
    }

    public class GUIElement : Behaviour {
    }

    public class GUITexture : GUIElement {
        public Texture texture;
        public Rect pixelInset;
    }

    public class GUIText : GUIElement {
        public Color color = Color.white;
    }

    public class TextMesh : Component {
        public string text = string.Empty;
    }

    public class Collider : Component {
    }
}
