// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool isDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.isDestroyed;
            bool bNull = b is null || b.isDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && isDestroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// Clones the object without its children: each component copied field by field, the given
        /// place, the original's scale and no parent. An active clone wakes at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.activeSelf = original.activeSelf;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    clone.components.Add(component.CloneFor(clone));
                }
            }
            if (clone.activeInHierarchy)
            {
                PlayerLoop.Wake(clone);
            }
            return clone;
        }

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                PlayerLoop.destroyQueue.Add(obj);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            PlayerLoop.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                PlayerLoop.Wake(this);
            }
            else if (wasActive && !activeInHierarchy)
            {
                PlayerLoop.Sleep(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (!PlayerLoop.isLoading && activeInHierarchy)
            {
                PlayerLoop.Wake(this);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            clone.name = owner.name;
            return clone;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        /// <summary>
        /// Positions are world positions, so the child stays where it is.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            bool wasActive = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            if (wasActive && !gameObject.activeInHierarchy)
            {
                PlayerLoop.Sleep(gameObject);
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T { name = typeof(T).Name };
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }
}
