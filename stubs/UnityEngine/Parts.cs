// Stand-in for the Unity engine (version 4 API): simple physics, the parts an object is made of,
// and the immediate-mode GUI, printed as lines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Gives objects box-only physics, renderers and sounds that print, and an immediate-mode GUI
    /// that prints what it draws.
    /// </summary>
    [Flags]
    public enum CollisionFlags { None = 0, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4, Below = 4 }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box along the world axes, centre and size in metres from its transform.</summary>
    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min { get { return transform.position + center - size / 2; } }
        internal Vector3 max { get { return transform.position + center + size / 2; } }
    }

    /// <summary>An upright box of radius and height that stops on top of boxes and enters triggers.</summary>
    public sealed class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded;
        public Vector3 velocity;
        readonly HashSet<BoxCollider> inside = new HashSet<BoxCollider>();

        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position, end = start + motion, half = new Vector3(radius, height / 2, radius);
            BoxCollider[] boxes = Engine.objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<BoxCollider>().ToArray();
            CollisionFlags collisionFlags = CollisionFlags.None;
            foreach (BoxCollider box in boxes)
            {
                Vector3 min = box.min, max = box.max;
                // Only the tops of solid boxes stop the controller here, and no box stops an
                // upward move, so the flags are never CollidedSides or CollidedAbove. Unity
                // collides on every side with any collider.
                if (box.isTrigger || motion.y > 0 || end.x + radius < min.x || end.x - radius > max.x || end.z + radius < min.z || end.z - radius > max.z) continue;
                if (start.y - half.y >= max.y - 0.05f && end.y - half.y < max.y)
                {
                    end.y = max.y + half.y;
                    collisionFlags = CollisionFlags.Below;
                }
            }
            transform.position = end;
            if (Time.deltaTime > 0) velocity = (end - start) / Time.deltaTime;
            isGrounded = collisionFlags == CollisionFlags.Below;
            Vector3 sweptMin = new Vector3(Math.Min(start.x, end.x), Math.Min(start.y, end.y), Math.Min(start.z, end.z)) - half;
            Vector3 sweptMax = new Vector3(Math.Max(start.x, end.x), Math.Max(start.y, end.y), Math.Max(start.z, end.z)) + half;
            foreach (BoxCollider box in boxes.Where(b => b.isTrigger))
            {
                if (Overlap(sweptMin, sweptMax, box) && inside.Add(box))
                    foreach (MonoBehaviour script in box.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        Engine.Send(script, "OnTriggerEnter", this);
                if (!Overlap(end - half, end + half, box)) inside.Remove(box);
            }
            return collisionFlags;
        }

        static bool Overlap(Vector3 min, Vector3 max, BoxCollider box)
        {
            Vector3 bmin = box.min, bmax = box.max;
            return min.x <= bmax.x && max.x >= bmin.x && min.y <= bmax.y && max.y >= bmin.y && min.z <= bmax.z && max.z >= bmin.z;
        }
    }

    /// <summary>A body that forces move; the frame loop moves it by its velocity each physics step.</summary>
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        /// <summary>
        /// No gravity acts on this body, unlike a Unity Rigidbody, which falls by default.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.objects.Where(o => !o.destroyed && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public float aspect { get { return Screen.width / (float)Screen.height; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        public Material material { get { return shared ?? (shared = new Material { name = name }); } set { shared = value; } }
    }

    /// <summary>Its colour is printed when it changes as seen to two decimals.</summary>
    public sealed class Material : Object
    {
        Color shown = new Color(1, 1, 1, 1);
        public Color color
        {
            get { return shown; }
            set { if (value.ToString() != shown.ToString()) Engine.Print(name + " colour " + value); shown = value; }
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time = 5;
    }

    public class Texture : Object { }
    public sealed class Texture2D : Texture { }

    public sealed class AnimationClip : Object
    {
        public float length = 1;
    }

    /// <summary>Plays one of its clips for the clip's length.</summary>
    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        float end;

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

        public bool Play(string animation)
        {
            AnimationClip clip;
            if (!clips.TryGetValue(animation, out clip)) return false;
            end = Time.time + clip.length;
            Engine.Print(name + " plays " + animation);
            return true;
        }

        public bool isPlaying { get { return Time.time < end; } }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1;
        public void Play() { Engine.Print("sound: " + name); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public sealed class AudioReverbFilter : Behaviour { }

    public sealed class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public sealed class TextMesh : Component
    {
        string shown = "";
        public string text
        {
            get { return shown; }
            set { if (value != shown) Engine.Print(name + ": " + value.Replace("\n", " | ")); shown = value; }
        }
    }

    public sealed class GUIText : Behaviour
    {
        string shown = "";
        public string text
        {
            get { return shown; }
            set { if (value != shown) Engine.Print(name + ": " + value.Replace("\n", " | ")); shown = value; }
        }
    }

    public sealed class RectOffset
    {
        public int left, right, top, bottom;
    }

    public sealed class GUIStyle
    {
        public float fixedHeight;
        public int fontSize;
        public RectOffset padding = new RectOffset(), margin = new RectOffset();
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle[] customStyles = Enumerable.Range(0, 32).Select(i => new GUIStyle()).ToArray();
    }

    /// <summary>Draws by printing: each frame's boxes, buttons and labels are printed when they differ from the last frame's.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        static List<string> drawn = new List<string>(), before = new List<string>();

        internal static void BeginFrame() { drawn = new List<string>(); }

        internal static void EndFrame()
        {
            if (!drawn.SequenceEqual(before)) foreach (string item in drawn) Engine.Print(item);
            before = drawn;
        }

        internal static void Clear() { drawn.Clear(); before.Clear(); }

        public static void Box(Rect position, Texture image, string style) { drawn.Add("box " + (image == null ? "" : image.name) + " at " + position); }

        public static bool Button(Rect position, string text, string style) { return Button(position, text); }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button \"" + text.Replace("\n", " | ") + "\" at " + position);
            // The button answers to the press of a click in the same frame, while Unity's
            // GUI.Button returns true when the mouse is released over it.
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
        }

        public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\" at " + position); }
        /// <summary>
        /// Typing never reaches the field: the text comes back unchanged.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength) { return text; }
        public static void DrawTexture(Rect position, Texture image) { }
    }
}
