// Stand-in for the Unity engine: objects, game objects and components. A destroyed object counts
// as null, as the engine's own null checks do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Carried out at the end of the frame, children and components with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroying.Add(obj);
        }

        /// <summary>
        /// Copies the hierarchy and its components; references inside the copy point at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(copies);
            foreach (Component component in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Wake();
            return copy;
        }

        internal virtual void Remove()
        {
            destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Awake for every behaviour below this object that is now active and has not woken yet.
        /// </summary>
        internal void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Engine.Call(behaviour, "Awake");
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Wake();
            }
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, where Unity adds (Clone) to the name of the top
            // copied object.
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                GameObject childCopy = child.gameObject.Copy(copies);
                childCopy.transform.SetLocal(copy.transform, child);
            }
            return copy;
        }

        internal override void Remove()
        {
            if (destroyed)
            {
                return;
            }
            base.Remove();
            transform.parent = null;
            Engine.objects.Remove(this);
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            while (transform.childCount > 0)
            {
                transform.GetChild(0).gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            // MemberwiseClone copies every field, private and unserialized ones too, where Unity's
            // Instantiate copies only serialized fields.
            return (Component)MemberwiseClone();
        }

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal override Component Clone()
        {
            var clone = (MonoBehaviour)base.Clone();
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
