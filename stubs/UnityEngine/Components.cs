// Stand-in for the Unity engine's built-in components and assets that the game's scripts use:
// cameras, GUI textures and texts, sound, lens flares, wheels, bodies and renderers. They hold
// their values; nothing is drawn, heard or simulated. Not Unity's code.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float near;
        public float far;
    }

    public sealed class GUITexture : Behaviour
    {
        public Rect pixelInset { get; set; }

        /// <summary>Whether the screen point lies in the texture's rectangle: its position is a
        /// fraction of the screen, its inset in pixels.</summary>
        public bool HitTest(Vector2 screenPosition)
        {
            float left = transform.position.x * Screen.width + pixelInset.x;
            float bottom = transform.position.y * Screen.height + pixelInset.y;
            return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
                && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
        }
    }

    public sealed class GUIText : Behaviour
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; }
        public Vector2 pixelOffset { get; set; }

        /// <summary>One line fontSize high, half a fontSize wide for each character.</summary>
        public Rect GetScreenRect()
        {
            return new Rect(transform.position.x * Screen.width + pixelOffset.x,
                            transform.position.y * Screen.height + pixelOffset.y,
                            text.Length * fontSize / 2f, fontSize);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1;

        /// <summary>The clip that PlayOneShot played last, so a caller can tell what sounded.</summary>
        public AudioClip lastClip { get; private set; }

        public void PlayOneShot(AudioClip clip) { lastClip = clip; }
    }

    public sealed class AudioClip : Object { }

    public sealed class LensFlare : Behaviour
    {
        public float brightness { get; set; }
    }

    public sealed class WheelCollider : Component
    {
        public float steerAngle { get; set; }
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float rpm { get; set; }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 centerOfMass { get; set; }
    }

    public sealed class MeshRenderer : Component
    {
        private Material[] shared = new Material[0];

        /// <summary>Get gives a copy; set replaces them.</summary>
        public Material[] materials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); }
        }
    }

    public sealed class Material : Object { }
}
