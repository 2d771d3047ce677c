// A stand-in for the Unity engine: time, the device's input, screen and platform, all set by the
// host, and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, LeftArrow, RightArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
        public Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition) { this.phase = phase; this.position = position; this.deltaPosition = deltaPosition; }
    }

    /// <summary>The host sets what the device reads; while it is not enabled it reads zero, as a device's does.</summary>
    public class Gyroscope
    {
        Vector3 gravityRead, rotationRead, accelerationRead;
        public Vector3 gravity { get => enabled ? gravityRead : Vector3.zero; set => gravityRead = value; }
        public Vector3 rotationRate { get => enabled ? rotationRead : Vector3.zero; set => rotationRead = value; }
        public Vector3 userAcceleration { get => enabled ? accelerationRead : Vector3.zero; set => accelerationRead = value; }
        public bool enabled { get; set; }
    }

    /// <summary>The device's input. Every setter, Press, Release, Click and Touches is the host's side.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();
        static Touch[] touches = new Touch[0];

        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; private set; } = new Gyroscope();
        public static DeviceOrientation deviceOrientation { get; set; }
        public static Vector3 mousePosition { get; set; }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); mouseDown.Clear(); mouseUp.Clear();
            touches = new Touch[0];
            acceleration = mousePosition = Vector3.zero;
            gyro = new Gyroscope { gravity = new Vector3(0, 0, -1) };
            deviceOrientation = DeviceOrientation.Unknown;
        }

        /// <summary>The touches of the next frames, until the host sets others.</summary>
        public static void Touches(params Touch[] t) => touches = t;
        /// <summary>Presses a key: down in the next frame, held until released.</summary>
        public static void Press(KeyCode k) { held.Add(k); down.Add(k); }
        public static void Release(KeyCode k) => held.Remove(k);
        /// <summary>A mouse button goes down (or up) in the next frame.</summary>
        public static void MouseDown(int button) => mouseDown.Add(button);
        public static void MouseUp(int button) => mouseUp.Add(button);

        internal static void EndFrame() { down.Clear(); mouseDown.Clear(); mouseUp.Clear(); }

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int i) => touches[i];
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetMouseButtonDown(int b) => mouseDown.Contains(b);
        public static bool GetMouseButtonUp(int b) => mouseUp.Contains(b);
        static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;

        internal static void Reset()
        {
            orientation = ScreenOrientation.Portrait;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
        }
    }

    public static class SystemInfo
    {
        /// <summary>Set by the host.</summary>
        public static bool supportsGyroscope { get; set; }
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        static readonly string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TiltMaze");
        static string dataPath = defaultPath;

        /// <summary>A folder that the host may set; it is made on first use.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set => dataPath = value;
        }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; }
        /// <summary>The last address OpenURL was given, for the host to read.</summary>
        public static string openedURL { get; private set; }
        public static void OpenURL(string url) => openedURL = url;

        internal static void Reset()
        {
            platform = RuntimePlatform.LinuxPlayer;
            targetFrameRate = 0;
            openedURL = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
