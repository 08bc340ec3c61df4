// Stand-in for Unity's built-in components that the scripts use: Animator, AudioSource,
// SpriteRenderer, Collider2D with Physics2D, and the AudioClip and Sprite assets (a name only).
// Nothing is drawn or heard: the example shows what they hold.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour
    {
    }

    public static class Physics2D
    {
        /// <summary>
        /// Every enabled collider on an active object whose position lies within the radius.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector3 point, float radius)
        {
            return Engine.ActiveObjects().SelectMany(go => go.Components<Collider2D>())
                .Where(c => c.enabled && Distance2D(c.transform.position, point) <= radius).ToArray();
        }

        static float Distance2D(Vector3 a, Vector3 b)
        {
            return Vector3.Distance(new Vector3(a.x, a.y, 0), new Vector3(b.x, b.y, 0));
        }
    }

    /// <summary>
    /// Keeps its parameters and the state last played. Unity fires a clip's animation events from
    /// the animation asset; here the host names, with AddEvent, the message that a state's clip
    /// sends to this object when the state plays.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<string, string> events = new Dictionary<string, string>();

        public string CurrentState { get; private set; }

        public void AddEvent(string state, string message)
        {
            events[state] = message;
        }

        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is true;

        /// <summary>
        /// Names of the bool and trigger parameters that are set.
        /// </summary>
        public IEnumerable<string> SetFlags => parameters.Where(p => p.Value is true).Select(p => p.Key);

        public void Play(string stateName)
        {
            CurrentState = stateName;
            if (events.TryGetValue(stateName, out string message))
            {
                gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Keeps the names of the clips it played while not muted, for the host to show.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }
        public List<string> Played { get; } = new List<string>();

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute)
            {
                Played.Add(clip.name);
            }
        }

        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }
    }
}
