// A stand-in for the Unity engine (not Unity's code): sound, cameras, animators and physics. Nothing
// is heard, drawn, animated or simulated: sources print what they play, cameras only convert points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1;

        public bool loop { get; set; }

        public bool playOnAwake { get; set; } = true;

        public void Play()
        {
            Console.WriteLine("[audio] play " + clip + " (volume " + PlayerLoop.Format(volume) + ")");
        }

        public void Stop()
        {
            Console.WriteLine("[audio] stop " + clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("[audio] effect " + clip + " (volume " + PlayerLoop.Format(volume * volumeScale) + ")");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("[audio] effect " + clip + " at " + position);
        }
    }

    // Orthographic, size 5, looking along +z from its position.
    public class Camera : Behaviour
    {
        private const float HalfHeight = 5;

        public static Camera main
        {
            get { return PlayerLoop.components.OfType<Camera>().FirstOrDefault(camera => camera.isActiveAndEnabled && camera.tag == "MainCamera"); }
        }

        private static float HalfWidth
        {
            get { return HalfHeight * Screen.width / Screen.height; }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x / (2 * HalfWidth) + 0.5f, offset.y / (2 * HalfHeight) + 0.5f, offset.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - 0.5f) * 2 * HalfWidth, (position.y - 0.5f) * 2 * HalfHeight, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }
    }

    public static class RectTransformUtility
    {
        // As for an overlay canvas (the camera is not used): the root canvas is centred on the screen,
        // and every rect below it is anchored at its parent's centre.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            for (Transform node = rect; node.parent != null; node = node.parent)
            {
                centre += ((RectTransform)node).anchoredPosition;
            }
            localPoint = screenPoint - centre;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        private readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        // The stand-in's own: the parameters set so far, for the example's screen.
        public IReadOnlyDictionary<string, object> parameters
        {
            get { return values; }
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            values[name] = value;
        }

        public bool GetBool(string name)
        {
            return values.TryGetValue(name, out object value) && (bool)value;
        }

        public int GetInteger(string name)
        {
            return values.TryGetValue(name, out object value) ? (int)value : 0;
        }

        // Nothing is animated here, so there is nothing to bind again.
        public void Rebind()
        {
        }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class AnimationClip : Object
    {
        private readonly List<AnimationEvent> added = new List<AnimationEvent>();

        public AnimationEvent[] events
        {
            get { return added.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            added.Add(evt);
        }
    }

    public class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }
    }

    // No physics runs: a force is kept as the velocity it gives a body of mass 1 over one 0.02 s step.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force)
        {
            velocity += force * PlayerLoop.FrameTime;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; private set; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }
}
