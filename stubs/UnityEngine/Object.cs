// Stand-in for the Unity engine: objects, the hierarchy and components, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool Destroyed => destroyed;

        /// <summary>
        /// A shallow copy: lists and arrays in a script's fields are shared by the original and the
        /// copy. Unity copies serialized fields by value and leaves non-serialized ones at their
        /// defaults.
        /// </summary>
        internal Object Clone() => (Object)MemberwiseClone();

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (b is null)
            {
                return a is null || a.Destroyed;
            }
            if (a is null)
            {
                return b.Destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => base.Equals(o);

        public override int GetHashCode() => base.GetHashCode();

        // Carried out at the end of the frame.
        public static void Destroy(Object o) => Engine.destroyQueue.Add(o);

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here; Unity also takes a component and returns the
            // copy's matching component.
            var source = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = source.Copy(null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            // Fields that pointed into the original hierarchy point at the copy's objects.
            foreach (var c in map.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)Instantiate(original);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
            foreach (var t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform { get; private set; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        // An object runs only while it and all its parents are active.
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform.
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)Clone();
            Engine.objects.Add(copy);
            map[this] = copy;
            copy.components = new List<Component>();
            foreach (var c in components)
            {
                var k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                {
                    m.started = false;
                }
                map[c] = k;
                copy.components.Add(k);
            }
            copy.transform = (Transform)map[transform];
            copy.transform.parentTransform = parent;
            copy.transform.children = new List<Transform>();
            foreach (var child in transform.children)
            {
                copy.transform.children.Add(child.gameObject.Copy(copy.transform, map).transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal override bool Destroyed => gameObject.Destroyed;
    }

    // Rotation and scale are left out of the world position.
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Keeps the world position, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>
        /// Adds to localPosition as given, ignoring rotation, where Unity's Translate moves along
        /// the object's own axes by default.
        /// </summary>
        public void Translate(Vector3 translation) => localPosition = localPosition + translation;

        public void Rotate(Vector3 eulers)
        {
            var e = localRotation.eulerAngles;
            localRotation = Quaternion.Euler(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
        }

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax = new Vector2(1, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs at once up to the first yield; the frames carry it on.
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }
}
