// Stand-in for the Unity engine: the transform hierarchy. World position and rotation follow the
// parent; there is no scale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        private Vector3 localPosition;
        private Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>
        /// These three are read-only here; in Unity they can also be set.
        /// </summary>
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException here, where
            // Unity throws a UnityException.
            return children[index];
        }

        /// <summary>
        /// Finds a child by a path of names such as "a/b/c", active or not.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.World)
            {
                rotation = Quaternion.Euler(eulers) * rotation;
            }
            else
            {
                localRotation *= Quaternion.Euler(eulers);
            }
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation *= Quaternion.AngleAxis(angle, axis);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        internal void SetLocal(Transform newParent, Transform like)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
            localPosition = like.localPosition;
            localRotation = like.localRotation;
        }
    }
}
