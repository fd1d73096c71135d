// Stand-in for the game engine's frame loop, Time, Input, PlayerPrefs and Debug. Engine is the
// engine's own side, which a scene and the player loop do in the real thing: stepping frames and
// setting serialized fields. Timers run on game time, the sum of the steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {

        internal class Invocation {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Invocation> coroutines = new List<Invocation>();
        internal static double time;

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// One frame: Start once on each active enabled behaviour not yet started, then Update, then
        /// FixedUpdate, then the invokes and coroutines whose game time has come.
        /// </summary>
        public static void Step(float deltaTime){
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var phase in new[] { "Start", "Update", "FixedUpdate" }){
                foreach (var behaviour in Running()){
                    if (phase == "Start"){
                        if (behaviour.started) continue;
                        behaviour.started = true;
                    }
                    Call(behaviour, phase);
                }
            }
            foreach (var invoke in invokes.ToList()){
                if (invoke.owner.destroyed) invokes.Remove(invoke);
                else if (Due(invoke)){
                    invokes.Remove(invoke);
                    Call(invoke.owner, invoke.method);
                }
            }
            foreach (var coroutine in coroutines.ToList()){
                if (!coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (Due(coroutine) && !Resume(coroutine)) coroutines.Remove(coroutine);
            }
        }

        /// <summary>
        /// Clears the objects, PlayerPrefs, input, timers and the loaded scene.
        /// </summary>
        public static void Reset(){
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            time = 0;
            PlayerPrefs.ints.Clear();
            Input.axes.Clear();
            Input.buttons.Clear();
            SceneManagement.SceneManager.loadedSceneIndex = -1;
        }

        /// <summary>
        /// Sets a serialized field by name, private or public, as the scene file does.
        /// </summary>
        public static T Set<T>(this T component, string field, object value) where T : Component {
            component.GetType().GetField(field, AnyInstance).SetValue(component, value);
            return component;
        }

        /// <summary>
        /// Moves the routine on to its next yield; false when it has ended.
        /// </summary>
        internal static bool Resume(Invocation coroutine){
            if (!coroutine.routine.MoveNext()) return false;
            coroutine.due = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }

        static bool Due(Invocation invocation){ return invocation.due <= time + 1e-6; }

        static List<MonoBehaviour> Running(){
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                          .Where(b => b.enabled).ToList();
        }

        static void Call(MonoBehaviour behaviour, string method){
            if (behaviour.destroyed) return;
            behaviour.GetType().GetMethod(method, AnyInstance, Type.EmptyTypes)?.Invoke(behaviour, null);
        }
    }

    public static class Time {

        public static float deltaTime;
    }

    public static class Input {

        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        public static float GetAxis(string axisName){ return axes.GetValueOrDefault(axisName); }

        public static float GetAxisRaw(string axisName){ return axes.GetValueOrDefault(axisName); }

        public static bool GetButton(string buttonName){ return buttons.GetValueOrDefault(buttonName); }

        /// <summary>
        /// The pad's side: moves a stick or trigger axis.
        /// </summary>
        public static void SetAxis(string axisName, float value){ axes[axisName] = value; }

        /// <summary>
        /// The pad's side: holds or releases a button.
        /// </summary>
        public static void SetButton(string buttonName, bool held){ buttons[buttonName] = held; }
    }

    public static class PlayerPrefs {

        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value){ ints[key] = value; }

        public static int GetInt(string key){ return ints.GetValueOrDefault(key); }
    }

    public static class Debug {

        public static void Log(object message){ Console.WriteLine(message); }
    }
}
