// A stand-in for the Unity engine: sound, animation, art, text assets, resources and JSON. Nothing
// is heard or drawn; each keeps the state that the game sets for the host to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>How many times a sound was started, for the host to read.</summary>
        public int timesPlayed { get; private set; }
        public void Play() { isPlaying = true; timesPlayed++; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { isPlaying = true; timesPlayed++; }
        public void Stop() => isPlaying = false;
    }

    /// <summary>Keeps its parameters and speed; it runs no controller.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string name, Texture t) => textures[name] = t;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float a) => alpha = a;
        public float GetAlpha() => alpha;
    }

    public static class GUI
    {
        /// <summary>The text of the box drawn in the last frame's OnGUI, for the host to read.</summary>
        public static string lastBox;
        public static void Box(Rect position, string text) => lastBox = text;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>Loads Assets/Resources/path from the working folder: an image as a texture, anything else as text.</summary>
        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine("Assets/Resources", path));
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset = ext == ".png" || ext == ".jpg" || ext == ".jpeg" ? new Texture2D() : new TextAsset(File.ReadAllText(file));
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
