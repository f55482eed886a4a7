// Stand-in for Unity's API (UnityEngine), not the engine: the components, settings and static
// services that the game's scripts call, kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // An impulse on a body of mass 1, in the body's own frame.
        public void AddRelativeForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + transform.rotation * force;
        }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class GUIStyle
    {
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // The host sets the mouse for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class Physics
    {
        // Nothing collides here on its own, so there is nothing to ignore.
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
        }
    }

    // Kept for the life of the program.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static string GetString(string key) => strings.TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value) => strings[key] = value;

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }

    // A load is recorded in pendingLevel, for the host to carry out.
    public static class Application
    {
        public static int loadedLevel;
        public static object pendingLevel;

        public static void LoadLevel(int index) => pendingLevel = index;

        public static void LoadLevel(string name) => pendingLevel = name;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

// Named by the scripts' using directives only. A namespace reaches another assembly through a type.
namespace UnityEngine.SceneManagement
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.Events
{
    internal class Placeholder
    {
    }
}
