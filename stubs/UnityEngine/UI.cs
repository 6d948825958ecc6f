// Stand-in for the Unity engine: the UI controls and event system that the scripts use. The host
// presses a button by invoking its onClick with the pointer held over it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action listener in listeners.ToArray())
                {
                    listener();
                }
            }
        }
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Dropdown : Component
    {
        private int selected;
        public readonly List<Action<int>> onValueChanged = new List<Action<int>>();

        /// <summary>
        /// A new value calls the listeners that the scene wired to onValueChanged.
        /// </summary>
        public int value
        {
            get => selected;
            set
            {
                if (selected != value)
                {
                    selected = value;
                    onValueChanged.ForEach(listener => listener(value));
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject;
        public bool pointerOverGameObject;

        private void Awake()
        {
            current = this;
        }

        public bool IsPointerOverGameObject()
        {
            return pointerOverGameObject;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Named by a using in the scripts; nothing in it is called.
    /// </summary>
    public static class SceneManager
    {
    }
}
