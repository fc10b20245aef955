// Stand-in for the game engine (UnityEngine): UI graphics, buttons, the event system's raycast
// and scene loading. Nothing is drawn; a graphic's area is its position and a size the host sets.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Vector2 size;

        internal bool Contains(Vector2 point)
        {
            Vector3 p = transform.position;
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Events.UnityAction> listeners = new List<Events.UnityAction>();

            public void AddListener(Events.UnityAction call) { listeners.Add(call); }

            /// <summary>The host's click.</summary>
            public void Invoke() { foreach (Events.UnityAction call in listeners.ToArray()) call(); }
        }
    }

    public class GraphicRaycaster : Behaviour
    {
        /// <summary>Adds a result for each enabled graphic under this object, in an enabled canvas, whose area holds the pointer.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (Graphic g in GetComponentsInChildren<Graphic>())
            {
                Canvas canvas = g.GetComponentInParent<Canvas>();
                if (g.enabled && canvas != null && canvas.enabled && g.Contains(eventData.position))
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }

    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string activeSceneName = "";

        /// <summary>Told the name of each scene that loads, so that the host builds its objects.</summary>
        public static event Action<string> sceneLoaded;

        public static string ActiveSceneName { get { return activeSceneName; } }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        internal static void RaiseLoaded(string name) { sceneLoaded?.Invoke(name); }

        internal static void ClearListeners() { sceneLoaded = null; }
    }
}
