// Stand-in for the Unity engine's game objects and components: what the game's scripts and the host call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds components. Adding one to an active object calls its Awake and OnEnable, as the engine does.
    /// </summary>
    public class GameObject
    {
        public string name;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            // A RectTransform takes the place of the plain Transform.
            if (component is RectTransform)
            {
                components.Remove(transform);
            }
            components.Add(component);
            if (activeSelf)
            {
                component.Activate();
            }
            return component;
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

        /// <summary>
        /// Turned on, every component not yet awake gets Awake, and every enabled one OnEnable.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeSelf;
            activeSelf = value;
            if (value && !wasActive)
            {
                foreach (Component component in components.ToArray())
                {
                    component.Activate();
                }
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void Activate()
        {
        }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;
        private bool m_Awake;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                bool wasEnabled = m_Enabled;
                m_Enabled = value;
                if (value && !wasEnabled && m_Awake && gameObject.activeSelf)
                {
                    SendMessage("OnEnable");
                }
            }
        }

        internal override void Activate()
        {
            if (!m_Awake)
            {
                m_Awake = true;
                SendMessage("Awake");
            }
            if (m_Enabled)
            {
                SendMessage("OnEnable");
            }
        }

        /// <summary>
        /// Calls the script's own method of that name, public or not, if it has one.
        /// </summary>
        private void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
    }

    /// <summary>
    /// anchoredPosition and anchoredPosition3D share one value: setting either sets the other's x and y.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D = Vector3.zero;
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(anchoredPosition3D.x, anchoredPosition3D.y); }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }
    }
}
