// Stand-in for the Unity 4 engine's built-in components and services (not Unity's code). There
// is no physics world, renderer or sound device: bodies move only when example/ moves them,
// Physics.Raycast hits nothing, GUI draws nothing and a played sound prints its clip's name.
using System;
using System.IO;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 1;

        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        // World x and y are taken as pixels.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, 0);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm, radius, suspensionDistance;
    }

    public class Collision
    {
        public Transform transform;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound: " + clip.name);
        }
    }

    public static class Resources
    {
        // A blank clip named after the file.
        public static Object Load(string path, Type type)
        {
            return new AudioClip { name = Path.GetFileName(path) };
        }
    }

    public class Animation : Behaviour
    {
        // No animation plays here, so there is nothing to stop.
        public void Stop() { }
    }

    public class Texture2D : Object { }

    // OnGUI runs once for each of these events in a frame.
    public enum EventType { Layout, Repaint }

    public class Event
    {
        public static Event current;
        public EventType type;
    }

    public static class GUI
    {
        public static Color color;
        public static int depth;

        public static void DrawTexture(Rect position, Texture2D image) { }
    }

    public interface ISocialPlatform
    {
        void Authenticate(Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
    }

    public static class Social
    {
        public static ISocialPlatform Active;

        // The local user signs in through the active platform.
        public static ISocialPlatform localUser { get { return Active; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }
    }
}
