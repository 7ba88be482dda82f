// Stand-in for the Unity engine: the player loop that the host drives one frame at a time, and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int frameCount;
        internal static string pendingScene;

        public static float frameStep = 1 / 60f;

        // The scenes of the build, each made by code.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // One frame: the Starts, the Updates, the triggers, the coroutines, the destroys, a pending scene load, then input's next state.
        public static void Frame()
        {
            var behaviours = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                // Only Start and Update are sent here; Unity also calls Awake, OnEnable and other
                // messages.
                Send(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                Send(b, "Update");
            }
            Triggers();
            foreach (var r in routines.ToList().Where(r => r.frame < frameCount && r.until <= Time.time))
            {
                routines.Remove(r);
                if (r.owner != null)
                {
                    Resume(r);
                }
            }
            // Only game objects are removed here; a component passed to Destroy stays, unlike in
            // Unity, which removes it.
            foreach (var g in destroyQueue.OfType<GameObject>().ToList().Where(g => g != null))
            {
                g.transform.parent?.children.Remove(g.transform);
                Remove(g);
            }
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                foreach (var g in objects)
                {
                    g.destroyed = true;
                }
                objects.Clear();
                routines.Clear();
                touching.Clear();
                var build = scenes[pendingScene];
                pendingScene = null;
                build();
            }
            Input.NextFrame();
            Time.time += Time.deltaTime;
            frameCount++;
        }

        // Unity calls these by name, private as they are, and logs what a script throws.
        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static void Resume(Routine r)
        {
            if (r.steps.MoveNext())
            {
                r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
                r.frame = frameCount;
                routines.Add(r);
            }
        }

        // OnTriggerEnter2D on every behaviour of both, when two colliders begin to overlap.
        static void Triggers()
        {
            var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    // Any two overlapping colliders trigger here. Unity also needs a Rigidbody2D
                    // on one of them and isTrigger set on one.
                    if (colliders[i].Overlaps(colliders[j]) && now.Add(pair) && !touching.Contains(pair))
                    {
                        foreach (var b in colliders[i].gameObject.GetComponents<MonoBehaviour>())
                        {
                            Send(b, "OnTriggerEnter2D", colliders[j]);
                        }
                        foreach (var b in colliders[j].gameObject.GetComponents<MonoBehaviour>())
                        {
                            Send(b, "OnTriggerEnter2D", colliders[i]);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform)
            {
                Remove(child.gameObject);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.pendingScene = sceneName;
            }
            else
            {
                Debug.Log($"Scene '{sceneName}' couldn't be loaded: it is not in the build.");
            }
        }
    }
}
