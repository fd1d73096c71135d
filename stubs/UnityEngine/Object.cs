// Stand-in for the game engine's Object and GameObject: not the engine, only what the scripts call
// and the engine's own side (creating objects, adding components, tags, parents, SendMessage).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed GameObject takes its components and children with it; destroying twice is harmless.
        /// </summary>
        public static void Destroy(Object obj){
            if (obj == null) return;
            obj.destroyed = true;
            if (obj is GameObject go){
                foreach (var c in go.components) c.destroyed = true;
                foreach (var child in go.transform.children) Destroy(child.gameObject);
            }
        }

        // A destroyed object compares equal to null and converts to false, as in the engine.
        public static bool operator ==(Object a, Object b){
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b){ return !(a == b); }

        public static implicit operator bool(Object obj){ return obj != null; }

        public override bool Equals(object other){ return other is Object o && this == o; }

        public override int GetHashCode(){ return base.GetHashCode(); }
    }

    public class GameObject : Object {

        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name){
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value){ activeSelf = value; }

        public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new(){
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first active object with this tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag){
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls the method, private or public, on each behaviour of this object, with the value when
        /// it takes one; a method that returns IEnumerator starts as a coroutine. Trigger contacts and
        /// animation events arrive this way.
        /// </summary>
        public void SendMessage(string methodName, object value = null){
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()){
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) continue;
                var result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
        }
    }
}
