// Stand-in for the Unity engine: the frame loop that the host runs, time, physics against box
// colliders, and touch and mouse input that the host sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: runs frames, finds objects by path and clears the scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        public static IEnumerable<GameObject> roots => objects.Where(o => o.transform.parent == null);

        /// <summary>
        /// The object at a path from a root object, such as "Canvas/GameStart/StartButton".
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', 2);
            GameObject root = roots.FirstOrDefault(o => o.name == parts[0]);
            return parts.Length == 1 || root == null ? root : root.transform.Find(parts[1])?.gameObject;
        }

        /// <summary>
        /// Start before a behaviour's first Update, Update on every active behaviour, collisions
        /// that began this frame, then the destroys.
        /// </summary>
        public static void Frame()
        {
            Input.Read();
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started))
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            List<BoxCollider> boxes = Boxes().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // Here any two overlapping active boxes send OnCollisionEnter to both objects
                    // without a Rigidbody, and no stay or exit message follows. Unity needs a
                    // non-kinematic Rigidbody on one of them and also sends OnCollisionStay and
                    // OnCollisionExit.
                    if (boxes[i].Overlaps(boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
                    {
                        Collide(boxes[i].gameObject, boxes[j].gameObject);
                        Collide(boxes[j].gameObject, boxes[i].gameObject);
                    }
                }
            }
            touching = now;
            foreach (Object obj in destroying.ToList())
            {
                obj.Remove();
            }
            destroying.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Clears the scene and everything the host or the scripts left in the stand-in.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject obj in objects.ToList())
            {
                obj.Remove();
            }
            destroying.Clear();
            touching.Clear();
            Resources.assets.Clear();
            PlayerPrefs.ints.Clear();
            Input.Reset();
            Application.quitRequested = false;
            Application.levelRequested = null;
            RenderSettings.skybox = null;
        }

        internal static IEnumerable<BoxCollider> Boxes()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>());
        }

        private static void Collide(GameObject obj, GameObject other)
        {
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, "OnCollisionEnter", new Collision { gameObject = other });
            }
        }

        /// <summary>
        /// Calls a script's message if it has one; what it throws is printed and the frame goes on.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second in this stub, whereas Unity measures each frame's real
        /// duration.
        /// </summary>
        public const float deltaTime = 1f / 60;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// An axis-aligned box around its object's position.
    /// </summary>
    public class BoxCollider : Component
    {
        /// <summary>
        /// The box ignores the object's rotation and scale in this stub, while Unity's BoxCollider
        /// also has a centre offset and turns and scales with its transform.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Contains(Vector3 point)
        {
            Vector3 offset = point - transform.position;
            return Mathf.Abs(offset.x) < size.x / 2 && Mathf.Abs(offset.y) < size.y / 2 && Mathf.Abs(offset.z) < size.z / 2;
        }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 offset = other.transform.position - transform.position;
            Vector3 reach = (size + other.size) / 2 - new Vector3(1e-4f, 1e-4f, 1e-4f);
            return Mathf.Abs(offset.x) < reach.x && Mathf.Abs(offset.y) < reach.y && Mathf.Abs(offset.z) < reach.z;
        }

        /// <summary>
        /// Where a ray from origin along a unit direction enters the box.
        /// </summary>
        internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
        {
            float near = 0, far = float.MaxValue;
            Vector3 centre = transform.position;
            for (int axis = 0; axis < 3; axis++)
            {
                float min = centre[axis] - size[axis] / 2 - origin[axis];
                float max = centre[axis] + size[axis] / 2 - origin[axis];
                if (direction[axis] == 0)
                {
                    if (min > 0 || max < 0)
                    {
                        far = -1;
                    }
                    continue;
                }
                float enter = min / direction[axis], leave = max / direction[axis];
                near = Math.Max(near, Math.Min(enter, leave));
                far = Math.Min(far, Math.Max(enter, leave));
            }
            distance = near;
            return near <= far;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box within reach, ignoring a box that holds the origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.Boxes())
            {
                if (!box.Contains(origin) && box.Hit(origin, direction.normalized, out float distance) && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>
    /// The host holds fingers and the mouse; phases, deltas and button-down come from the previous
    /// frame.
    /// </summary>
    public static class Input
    {
        private static Vector2[] fingers = new Vector2[0];
        private static Touch[] touches = new Touch[0];
        private static bool mouseWasHeld;
        private static bool mouseDown;
        public static Vector3 mousePosition;
        public static bool mouseHeld;

        public static int touchCount => touches.Length;

        public static void Hold(params Vector2[] positions)
        {
            fingers = positions;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            // In this stub every button index reads the one held flag, whereas Unity tracks each
            // mouse button separately.
            return mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseDown;
        }

        internal static void Read()
        {
            Touch[] last = touches;
            // Fingers are matched by array index, and a lifted finger just drops out of the array.
            // Unity gives each touch a fingerId and reports an Ended phase on the frame it lifts.
            touches = fingers.Select((position, i) => i >= last.Length ? new Touch { position = position } : new Touch {
                position = position,
                deltaPosition = position - last[i].position,
                phase = position == last[i].position ? TouchPhase.Stationary : TouchPhase.Moved
            }).ToArray();
            mouseDown = mouseHeld && !mouseWasHeld;
            mouseWasHeld = mouseHeld;
        }

        internal static void Reset()
        {
            fingers = new Vector2[0];
            touches = new Touch[0];
            mouseHeld = mouseWasHeld = mouseDown = false;
            mousePosition = Vector3.zero;
        }
    }
}
