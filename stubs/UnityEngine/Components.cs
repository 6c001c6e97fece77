// Stand-in for the Unity engine's sound, animation, camera and render components: no sound and
// no rendering; each holds what it is set to and what was last played.
namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture2D : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public float volume = 1;
        public bool loop;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>The clip of the last PlayOneShot.</summary>
        public AudioClip lastOneShot;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { lastOneShot = clip; }
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played; empty for the default clip.</summary>
        public string playing;
        public bool isPlaying { get { return playing != null; } }

        public bool Play() { playing = ""; return true; }
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop() { playing = null; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string playing;

        public void Play(string stateName) { playing = stateName; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float farClipPlane = 1000;

        /// <summary>The first enabled camera whose object is active and tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && go.activeInHierarchy && !(c is null) && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
    }
}
