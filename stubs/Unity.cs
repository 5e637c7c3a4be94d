// Stand-in for the Unity engine: only the members that the scripts and the player call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject;
    }

    public class Transform : Component {
        List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class GameObject {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method on each component that has it, public or not.
        public void SendMessage(string methodName) {
            // Unity only logs an error when no component receives the message; this stub throws
            // MissingMethodException instead.
            if (components.ToList().Count(c => Call(c, methodName)) == 0) {
                throw new System.MissingMethodException(methodName + " has no receiver");
            }
        }

        internal static bool Call(object target, string methodName) {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }
    }

    public class MonoBehaviour : Component {
        // A pending invoke (no owner) or coroutine, and when its next step falls due.
        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float due;
        }

        internal static List<Routine> routines = new List<Routine>();

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            routines.Add(new Routine { steps = Repeat(methodName, repeatRate), due = Time.time + time });
        }

        IEnumerator Repeat(string methodName, float repeatRate) {
            while (true) {
                GameObject.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public void StartCoroutine(IEnumerator routine) => Step(new Routine { owner = this, steps = routine });

        public void StopAllCoroutines() => routines.RemoveAll(r => r.owner == this);

        // Runs the routine up to its next yield and waits for what it yields.
        internal static void Step(Routine routine) {
            routines.Remove(routine);
            if (routine.steps.MoveNext()) {
                routine.due = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
                routines.Add(routine);
            }
        }
    }

    public class WaitForSeconds {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time {
        public static float time;

        // Lets time pass, running in time order each invoke and coroutine step that falls due.
        public static void Advance(float seconds) {
            // Unlike Unity, where Time.time moves on each frame, the clock here moves only through
            // Advance.
            float end = time + seconds;
            MonoBehaviour.Routine next;
            while ((next = MonoBehaviour.routines.Where(r => r.due <= end).OrderBy(r => r.due).FirstOrDefault()) != null) {
                time = next.due;
                MonoBehaviour.Step(next);
            }
            time = end;
        }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch {
        public TouchPhase phase;
    }

    public static class Input {
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Application {
        public static string loadedLevelName;
        public static event System.Action quitting;

        // Records the level asked for; the old scene's invokes and coroutines end.
        public static void LoadLevelAsync(string levelName) {
            // Unity returns an AsyncOperation and builds the new scene over later frames; this
            // stub returns nothing and builds no scene.
            loadedLevelName = levelName;
            MonoBehaviour.routines.Clear();
        }

        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.UI {
    public class Image : Component {
        public float fillAmount;
    }

    public class Text : Component {
        public string text;
    }
}
