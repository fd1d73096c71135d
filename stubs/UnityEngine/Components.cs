// Stand-in for the game engine's built-in components and editor attributes: Animator, AudioSource,
// colliders, Rigidbody2D, Camera and Gizmos hold the state the scripts set, and print what would be
// heard or drawn. Nothing is animated, played, simulated or rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public class Animator : Behaviour {

        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value){ bools[name] = value; }

        public bool GetBool(string name){ return bools.GetValueOrDefault(name); }
    }

    public class AudioSource : Behaviour {

        public float pitch = 1;

        public bool isPlaying { get; private set; }

        public void Play(){
            isPlaying = true;
            Console.WriteLine("sound: " + name);
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class Rigidbody2D : Component { }

    public class Camera : Behaviour {

        /// <summary>
        /// The camera of the first active object tagged "MainCamera", or null.
        /// </summary>
        public static Camera main {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public static class Gizmos {

        public static Color color;

        public static void DrawSphere(Vector3 center, float radius){
            Console.WriteLine("gizmo sphere at " + center + " radius " + radius + " in " + color);
        }

        public static void DrawLine(Vector3 from, Vector3 to){
            Console.WriteLine("gizmo line from " + from + " to " + to + " in " + color);
        }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class Header : Attribute {
        public Header(string header){ }
    }

    public class Space : Attribute { }

    public class Tooltip : Attribute {
        public Tooltip(string tooltip){ }
    }

    public class ExecuteInEditMode : Attribute { }
}
