// Stand-in for the Unity engine (not Unity's code): the components and assets that the scripts use.
// Nothing is rendered or simulated: the host moves bodies and reports collisions.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    // An orthographic camera; main is the enabled one tagged MainCamera. One screen pixel is
    // orthographicSize / (Screen.height / 2) world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Player.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        float unitsPerPixel { get { return orthographicSize / (Screen.height / 2f); } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 origin = transform.position + transform.right * ((p.x - Screen.width / 2f) * unitsPerPixel)
                + transform.up * ((p.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(origin, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(d.x / unitsPerPixel + Screen.width / 2f, d.y / unitsPerPixel + Screen.height / 2f, d.z);
        }
    }

    public class Light : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + (clip ? clip.name : "none"));
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("sound: " + (oneShot ? oneShot.name : "none")); }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum TextAnchor { MiddleLeft }

    public class TextMesh : Component
    {
        public string text = "";
        public TextAnchor anchor;
        public float characterSize = 1f;
        public Color color = Color.white;
    }

    public class Collider : Component { }

    // An axis-aligned box around the transform's position, as large as its localScale.
    public class BoxCollider : Collider { }

    // The scripts set the torques and steer angle; nothing turns the wheel, so rpm stays as set.
    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 centerOfMass;
        public Vector3 velocity;
        Vector3 lastPosition;

        void Start() { lastPosition = transform.position; }

        // The velocity is how far the body moved since the last frame.
        void FixedUpdate()
        {
            if (Time.deltaTime > 0f)
            {
                velocity = (transform.position - lastPosition) / Time.deltaTime;
            }
            lastPosition = transform.position;
        }
    }

    // No navmesh: while enabled the agent moves straight toward its destination at its speed.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (hasDestination)
            {
                transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
            }
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
        }

        // The nearest box the ray enters within maxDistance; a box that holds the origin is passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Player.Active<BoxCollider>())
            {
                Vector3 c = box.transform.position, s = box.transform.localScale / 2f;
                float near = 0f, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float lo = c[i] - Math.Abs(s[i]), high = c[i] + Math.Abs(s[i]);
                    inside &= origin[i] >= lo && origin[i] <= high;
                    if (Math.Abs(d[i]) < 1e-7f)
                    {
                        if (origin[i] < lo || origin[i] > high)
                        {
                            far = -1f;
                        }
                        continue;
                    }
                    float t1 = (lo - origin[i]) / d[i], t2 = (high - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hit.collider == null || near < hit.distance))
                {
                    hit.collider = box;
                    hit.distance = near;
                    hit.point = origin + d * near;
                }
            }
            return hit.collider != null;
        }
    }
}
