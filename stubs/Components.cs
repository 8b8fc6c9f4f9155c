// Stand-in for the Unity engine's built-in components and assets (not the engine, and no
// renderer): Camera, Image, SpriteRenderer, TextMesh, Animator, AudioSource, Collider2D, Sprite,
// AudioClip, Material and Font keep the state that the scripts set, for the console to show.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera on a fixed 1920x1080 screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
                return cameras.Length > 0 ? cameras[0].GetComponent<Camera>() : null;
            }
        }

        public float aspect
        {
            get { return 1920f / 1080f; }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (orthographicSize * aspect) * 960 + 960, (p.y - c.y) / orthographicSize * 540 + 540, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3((s.x - 960) / 960 * orthographicSize * aspect + c.x, (s.y - 540) / 540 * orthographicSize + c.y, s.z + c.z);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color32 color;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            flags[name] = value;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        public void Play()
        {
            Debug.Log("play " + (clip ? clip.name : ""));
        }
    }

    public class Collider2D : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}
