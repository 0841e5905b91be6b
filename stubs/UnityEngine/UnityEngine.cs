// Stand-in for the Unity engine, which is not rebuilt: the types and members that the game's scripts call,
// and what the host's part (example/ and the tests) needs to drive them. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { LeftShift }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step here; Unity's deltaTime changes from frame to frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        // Set by the host each frame: the axes' values and the keys pressed in this frame.
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// An axis never set gives 0 here; Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class GameObject
    {
        public string name, tag;
        public Transform transform = new Transform();
        List<Component> components = new List<Component>();

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Calls methodName, public or not, on each component that has it, as the engine sends Start, Update and the physics messages.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                // Unity reports an error when no component has the method; this stub skips it
                // silently.
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Animator : Component
    {
        // The state that the last CrossFade went to.
        public string state;

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { state = stateName; }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        // No sound is heard here: the clip's name is written instead.
        public void Play() { Console.WriteLine("sound: " + clip.name); }
    }

    public class Collider : Component
    {
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
    }

    public class Collision
    {
        public Collider collider;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last asked for; the host loads it after the frame.
        public static string loadedScene;

        public static void LoadScene(string sceneName) { loadedScene = sceneName; }
    }
}
