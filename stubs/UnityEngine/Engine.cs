// Stand-in for the Unity player's loop, for the host program (the example and the tests):
// it loads scenes by index and name and runs frames. Not a Unity API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;

        static (string name, Action build)[] scenes;
        static readonly List<GameObject> destroyed = new List<GameObject>();
        static int? pendingLevel;

        // A fresh world: PlayerPrefs read from prefsPath, then the first scene loaded and its first frame run.
        public static void Start(string prefsPath, params (string name, Action build)[] sceneList)
        {
            Unload();
            scenes = sceneList;
            quit = false;
            PlayerPrefs.Load(prefsPath);
            Load(0);
            Frame();
        }

        // uiInput runs after the Start calls, where Unity's event system hands clicks to the UI.
        public static void Frame(Action uiInput = null)
        {
            foreach (MonoBehaviour behaviour in ActiveComponents<MonoBehaviour>().ToList())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            uiInput?.Invoke();
            foreach (MonoBehaviour behaviour in ActiveComponents<MonoBehaviour>().ToList())
            {
                if (behaviour.gameObject.activeInHierarchy)
                    Call(behaviour, "Update");
            }
            foreach (GameObject gameObject in destroyed)
                Remove(gameObject);
            destroyed.Clear();
            if (pendingLevel is int level)
            {
                Unload();
                Load(level);
            }
            Input.mouseDown = Input.mouseUp = false;
            Input.keyDown = KeyCode.None;
            foreach (AudioSource source in objects.SelectMany(o => o.components).OfType<AudioSource>())
            {
                if (!source.loop)
                    source.isPlaying = false;
            }
        }

        internal static void LoadLevel(string name)
        {
            pendingLevel = Array.FindIndex(scenes, s => s.name == name);
        }

        internal static void LoadLevel(int index)
        {
            pendingLevel = index;
        }

        internal static void Destroy(GameObject gameObject)
        {
            destroyed.Add(gameObject);
        }

        internal static void Call(Component component, string method)
        {
            component.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // The components of type T on the active objects, in the order the objects were made.
        internal static IEnumerable<T> ActiveComponents<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
        }

        static void Load(int level)
        {
            pendingLevel = null;
            Application.loadedLevel = level;
            scenes[level].build();
        }

        static void Unload()
        {
            foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null).ToList())
                Remove(gameObject);
        }

        static void Remove(GameObject gameObject)
        {
            if (!objects.Remove(gameObject))
                return;
            foreach (Transform child in gameObject.transform)
                Remove(child.gameObject);
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
            {
                Call(behaviour, "OnDisable");
                Call(behaviour, "OnDestroy");
            }
            gameObject.transform.SetParent(null);
        }
    }
}
