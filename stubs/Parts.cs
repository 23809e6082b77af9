// Stand-in for the parts of Unity that the game calls beside the object model: sprites, renderers, animation
// and sound (they draw and play nothing), trigger colliders, PlayerPrefs (in memory), Application, the scene
// manager and the UI graphics, where a Text prints each value set so that a player sees the game's words.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public enum QueueMode
    {
        CompleteOthers,
        PlayNow
    }

    public class Animation : Behaviour
    {
        public void Play(string animation = null)
        {
        }

        public void PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
        {
        }

        public void Stop()
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    // A 1 x 1 box at its object's position, scaled by localScale; Engine sends its trigger messages.
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key) => ints.GetValueOrDefault(key);
    }

    public static class Application
    {
        // Ends the host's loop.
        public static void Quit() => Engine.quit = true;

        // There is no browser: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host registers a builder for each scene index; it sets what a scene file would hold.
        public static readonly List<Action> builders = new List<Action>();
        internal static int pending = -1;

        // At the end of the frame the loaded scene's objects are destroyed and the scene of this index is built.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string value;

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                Console.WriteLine("[" + gameObject.name + "] " + value);
            }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
