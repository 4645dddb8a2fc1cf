// Engine stand-in: Unity's runtime services as the scripts use them: simulated Time, Input keys,
// Debug, PlayerPrefs kept in a file, Application, attributes, Animator with animation events,
// AudioSource that prints, renderers and assets as named placeholders, and plain trigger physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        static double unscaled;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get { return (float)timeD; } }
        public static float unscaledTime { get { return (float)unscaled; } }
        /// <summary>
        /// Follows the simulated unscaled time, while Unity's realtimeSinceStartup reads the real
        /// clock, which is independent of frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaled; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            timeD += deltaTime;
            unscaled += step;
            frameCount++;
        }

        internal static void Reset()
        {
            timeD = 0;
            unscaled = 0;
            timeScale = 1f;
            deltaTime = 0;
            unscaledDeltaTime = 0;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Holds only a few keys, and its numbers are not Unity's; in Unity, KeyCode.Space is 32.
    /// </summary>
    public enum KeyCode { None, Space, LeftArrow, RightArrow, I, J, K }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The host presses a key: GetKeyDown answers true during the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void BeginFrame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { pressed.Clear(); down.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(Convert.ToString(message, CultureInfo.InvariantCulture)); }
        /// <summary>
        /// The context argument is ignored, while Unity uses it to highlight the object in the
        /// editor console.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogError(object message) { Engine.Output("ERROR: " + message); }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only logs and raises a flag for the host, while Unity's Quit closes the player and
            // is ignored in the editor.
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Keeps its values in a file whose path the host sets, so progress survives between runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        public static string FilePath
        {
            get { return path; }
            set
            {
                path = value;
                values.Clear();
                if (path == null || !File.Exists(path)) return;
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length < 3) continue;
                    string text = string.Join("\t", parts, 2, parts.Length - 2);
                    if (parts[0] == "i") values[parts[1]] = int.Parse(text, CultureInfo.InvariantCulture);
                    else if (parts[0] == "f") values[parts[1]] = float.Parse(text, CultureInfo.InvariantCulture);
                    else values[parts[1]] = text;
                }
            }
        }

        /// <summary>
        /// The file is written only when this is called, while Unity also writes PlayerPrefs when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            if (path == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> e in values)
            {
                string kind = e.Value is int ? "i" : e.Value is float ? "f" : "s";
                lines.Add(kind + "\t" + e.Key + "\t" + Convert.ToString(e.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(path, lines);
        }

        public static void DeleteAll() { values.Clear(); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }

    /// <summary>
    /// The arguments of these attributes are dropped, while Unity's HeaderAttribute keeps its text
    /// in the header field for the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>
    /// Has no effect here because AddComponent never reads it, while Unity adds the required
    /// component along with the one that asks for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    /// <summary>Keeps bool parameters; a scene's events send a message when a parameter is set to a value.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<AnimationEvent> events = new List<AnimationEvent>();

        class AnimationEvent
        {
            public string parameter, message;
            public bool value;
            public float delay;
        }

        /// <summary>The host's part of the animation: when parameter turns to value, message reaches this object after delay.</summary>
        public void AddEvent(string parameter, bool value, float delay, string message)
        {
            events.Add(new AnimationEvent { parameter = parameter, value = value, delay = delay, message = message });
        }

        /// <summary>
        /// An unknown parameter gives false without a message, while Unity warns that the parameter
        /// does not exist.
        /// </summary>
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

        public void SetBool(string name, bool value)
        {
            bool changed = GetBool(name) != value;
            bools[name] = value;
            if (!changed || !enabled) return;
            foreach (AnimationEvent e in events)
                if (e.parameter == name && e.value == value) Engine.Schedule(gameObject, e.message, e.delay);
        }
    }

    public class AudioClip : Object { }

    /// <summary>There is no sound device: a played clip prints its name and volume.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // The source's volume field is not applied to the printed scale, while Unity plays the
            // clip at volume times volumeScale.
            Debug.Log("sound: " + clip.name + " " + volumeScale.ToString("0.##", CultureInfo.InvariantCulture));
        }
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class Font : Object { }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[1];
        /// <summary>
        /// Returns the shared material itself, while Unity's material getter gives this renderer
        /// its own copy.
        /// </summary>
        public Material material { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
        /// <summary>
        /// Copies only the array and not the materials, while Unity's materials getter makes a copy
        /// of each material for this renderer.
        /// </summary>
        public Material[] materials { get { return (Material[])sharedMaterials.Clone(); } set { sharedMaterials = (Material[])value.Clone(); } }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class CanvasGroup : Component { public float alpha = 1f; }

    public class Rigidbody : Component { public bool useGravity = true; }

    public class Collision { }
    public struct Ray { }
    public struct RaycastHit { }

    public class Collider : Behaviour
    {
        static int count;
        internal readonly int id = ++count;

        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            // Ignores rotation and gives an axis-aligned box, while Unity's box turns with the
            // transform.
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) / 2f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = c - half;
            max = c + half;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            // Ignores scale, while Unity scales center by lossyScale and radius by the largest
            // absolute axis of lossyScale.
            Vector3 c = transform.position + center;
            min = c - Vector3.one * radius;
            max = c + Vector3.one * radius;
        }
    }

    /// <summary>Plain trigger physics: overlapping bounds of enabled colliders on active objects.</summary>
    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Clear() { touching.Clear(); }

        static bool Overlap(Collider a, Collider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(amin + (amax - amin) / 2f, bmin + (bmax - bmin) / 2f) <= sa.radius + sb.radius;
            if (a is SphereCollider s) return SphereMeetsBox(amin + Vector3.one * s.radius, s.radius, bmin, bmax);
            if (b is SphereCollider s2) return SphereMeetsBox(bmin + Vector3.one * s2.radius, s2.radius, amin, amax);
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        static bool SphereMeetsBox(Vector3 c, float r, Vector3 min, Vector3 max)
        {
            Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
            return Vector3.Distance(p, c) <= r;
        }

        static List<Collider> Live()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is Collider col && col.enabled) list.Add(col);
            return list;
        }

        static float MinZ(Collider c) { c.Bounds(out Vector3 min, out Vector3 max); return min.z; }
        static float MaxZ(Collider c) { c.Bounds(out Vector3 min, out Vector3 max); return max.z; }

        /// <summary>Sends OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects of each pair.</summary>
        internal static void Simulate()
        {
            // Any overlapping pair of enabled colliders reports here, with no isTrigger flag and
            // no Rigidbody needed. In Unity, a trigger message needs a trigger collider and a
            // Rigidbody on one side.
            List<Collider> live = Live();
            live.Sort((a, b) => MinZ(a).CompareTo(MinZ(b)));
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                float maxZ = MaxZ(live[i]);
                for (int j = i + 1; j < live.Count && MinZ(live[j]) <= maxZ; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    now.Add(pair);
                }
            }
            foreach (var pair in now)
                Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching)
                if (!now.Contains(pair)) Send(pair, "OnTriggerExit");
            touching = now;
        }

        static void Send((Collider, Collider) pair, string message)
        {
            if (pair.Item1 && pair.Item2)
            {
                pair.Item1.gameObject.SendMessage(message, pair.Item2);
                pair.Item2.gameObject.SendMessage(message, pair.Item1);
            }
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents)
        {
            List<Collider> found = new List<Collider>();
            Vector3 min = center - halfExtents, max = center + halfExtents;
            foreach (Collider c in Live())
            {
                c.Bounds(out Vector3 cmin, out Vector3 cmax);
                if (cmin.x <= max.x && cmax.x >= min.x && cmin.y <= max.y && cmax.y >= min.y && cmin.z <= max.z && cmax.z >= min.z)
                    found.Add(c);
            }
            return found.ToArray();
        }
    }
}
