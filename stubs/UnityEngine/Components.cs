// Stand-ins for the Unity components whose state the player sees or hears. Each prints one line
// when that state changes; the renderer, audio and physics engines themselves are not here.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Camera : Component
    {
    }

    public class Animator : Component
    {
        [SerializeField] private string State;

        public string CurrentState { get { return State; } }

        public void Play(string stateName)
        {
            Change(ref State, stateName, "plays " + stateName);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        [SerializeField] private bool Muted;

        public bool mute
        {
            get { return Muted; }
            set { Change(ref Muted, value, value ? "muted" : "unmuted"); }
        }

        public void Play()
        {
            Report("plays " + Name(clip) + Silent());
        }

        public void Stop()
        {
            Report("stops " + Name(clip));
        }

        public void PlayOneShot(AudioClip sound)
        {
            Report("plays once " + Name(sound) + Silent());
        }

        private string Silent() { return Muted ? " (muted)" : ""; }

        private static string Name(AudioClip sound) { return sound == null ? "no clip" : sound.name; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Report("particles play");
        }

        public void Stop()
        {
            if (isPlaying)
                Report("particles stop");
            isPlaying = false;
        }
    }

    public class Rigidbody2D : Component
    {
        // The engine moves the object by it each frame.
        public Vector2 velocity;
    }

    // A box trigger around the object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            // Unity's Collider2D is abstract and has no size. This one acts as an axis-aligned box
            // whose size ignores the transform's scale and rotation, both of which Unity's
            // BoxCollider2D applies.
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y;
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private int Order;

        public int sortingOrder
        {
            get { return Order; }
            set { Change(ref Order, value, "sorting order " + value); }
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // This subtracts the rect's position and always returns true, ignoring camera,
            // rotation, scale and pivot. Unity projects through the camera and returns false when
            // the ray misses the rect's plane.
            localPoint = screenPoint - (Vector2)rect.transform.position;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public bool raycastTarget = true;
        [SerializeField] private float Fill = 1;

        public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); } }

        public float fillAmount
        {
            get { return Fill; }
            set { Change(ref Fill, value, "fill " + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }
    }

    public class Text : Component
    {
        [SerializeField] private string Shown = "";

        public string text
        {
            get { return Shown; }
            set { Change(ref Shown, value, "text \"" + value + "\""); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }
}
