// Stand-in for the Unity engine's player services: PlayerPrefs, Input, Screen, Application, Debug,
// audio, cameras and physics raycasts, as far as the game calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    // Int values, written by Save() to the file that Load (the host) names.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')))
                    values[pair[0]] = int.Parse(pair[1]);
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public enum KeyCode { None, Escape }

    // The host sets the pointer and this frame's press, release and key; the frame's end clears them.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;
        public static KeyCode keyDown;

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
    }

    public enum ScreenOrientation { Portrait }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static ScreenOrientation orientation;
        public static int sleepTimeout;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        // Levels load at the end of the frame.
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static void LoadLevel(int index) { Engine.LoadLevel(index); }

        // No browser here: the address is printed.
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    // Play prints a line; a sound that does not loop stops at the end of its frame.
    public class AudioSource : Component
    {
        public bool loop;
        public bool isPlaying { get; internal set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound " + name);
        }

        public void Stop() { isPlaying = false; }
    }

    // World units are screen pixels: x and y carry over both ways.
    public class Camera : Component
    {
        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }

        public Ray ScreenPointToRay(Vector3 point)
        {
            return new Ray(new Vector3(point.x, point.y, transform.position.z), new Vector3(0, 0, 1));
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            return new Vector3(point.x, point.y, transform.position.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            return new Vector3(point.x, point.y, point.z - transform.position.z);
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // Hits the front active box around its object's position that holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            foreach (BoxCollider box in Engine.ActiveComponents<BoxCollider>())
            {
                Vector3 p = box.transform.position;
                if (Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2 &&
                    (hitInfo.collider == null || p.z < hitInfo.collider.transform.position.z))
                    hitInfo.collider = box;
            }
            return hitInfo.collider != null;
        }
    }
}
