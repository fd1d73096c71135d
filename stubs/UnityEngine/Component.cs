// Stand-in for the game engine's Component, Behaviour, MonoBehaviour and Transform: only what the
// scripts call; Engine.Step runs the invokes and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component {

        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {

        internal bool started;

        /// <summary>
        /// Calls the method by name after that many seconds of game time.
        /// </summary>
        public void Invoke(string methodName, float time){
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time });
        }

        /// <summary>
        /// Runs the routine to its first yield at once; Engine.Step resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine){
            var coroutine = new Engine.Invocation { owner = this, routine = routine };
            if (Engine.Resume(coroutine)) Engine.coroutines.Add(coroutine);
        }
    }

    public class WaitForSeconds {

        public readonly float seconds;

        public WaitForSeconds(float seconds){ this.seconds = seconds; }
    }

    /// <summary>
    /// Translation only: a child keeps its offset from its parent.
    /// </summary>
    public class Transform : Component {

        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;

        public Quaternion rotation;

        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index){ return children[index]; }
    }
}
