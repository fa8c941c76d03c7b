// Stand-in for Unity's player loop: the loaded scene, messages sent by name, frames, coroutines,
// Invoke timers, deferred Destroy and scene loads, as shared/DESIGN.md describes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; public int frame; }

        internal static TextWriter Out = Console.Out;
        internal static Action<string> BuildScene = name => { };
        internal static bool Building, QuitRequested;
        internal static List<GameObject> Scene = new List<GameObject>();
        internal static List<GameObject> Prefabs = new List<GameObject>();
        internal static List<Behaviour> Behaviours = new List<Behaviour>();
        internal static List<Coroutine> Coroutines = new List<Coroutine>();
        internal static List<Timer> Timers = new List<Timer>();
        internal static List<KeyValuePair<Object, double>> Destroys = new List<KeyValuePair<Object, double>>();
        internal static List<AsyncOperation> Loads = new List<AsyncOperation>();
        internal static List<string> SceneNames = new List<string>();
        internal static string ActiveScene = "", PendingLoad;
        internal static int FrameCount;
        internal static double ScaledTime, UnscaledTime;
        internal static Dictionary<string, object> Prefs = new Dictionary<string, object>();
        internal static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>(), KeysUp = new HashSet<KeyCode>();
        internal static System.Random Rng = new System.Random();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void Reset()
        {
            foreach (var go in Scene.Concat(Prefabs).ToList()) MarkDestroyed(go);
            Scene.Clear(); Prefabs.Clear(); Behaviours.Clear(); Coroutines.Clear(); Timers.Clear(); Destroys.Clear(); Loads.Clear();
            SceneNames.Clear(); Prefs.Clear(); KeysDown.Clear(); KeysUp.Clear();
            ActiveScene = ""; PendingLoad = null; Building = QuitRequested = false;
            FrameCount = 0; ScaledTime = UnscaledTime = 0;
            Time.timeScale = 1; Time.deltaTime = 0;
            Rng = new System.Random();
        }

        internal static void Log(object message)
        {
            Out.WriteLine(message == null ? "Null" : Convert.ToString(message, System.Globalization.CultureInfo.InvariantCulture));
        }

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Out.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        internal static bool Send(Component target, string name, params object[] args)
        {
            var method = FindMethod(target.GetType(), name, args.Length);
            if (method == null) return false;
            Call(() => method.Invoke(target, args));
            return true;
        }

        internal static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { LogException(e); }
        }

        internal static void Register(Component component)
        {
            var behaviour = component as Behaviour;
            if (behaviour == null || !component.gameObject.inScene) return;
            Behaviours.Add(behaviour);
            if (!Building) Wake(behaviour);
        }

        internal static void Wake(Behaviour behaviour)
        {
            if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                if (behaviour is MonoBehaviour) Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.enabledSent && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.enabledSent = true;
                if (behaviour is MonoBehaviour) Send(behaviour, "OnEnable");
            }
        }

        internal static void Wake(GameObject go)
        {
            if (Building || !go.inScene || !go.activeInHierarchy) return;
            foreach (var behaviour in go.components.OfType<Behaviour>().ToList()) Wake(behaviour);
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Sleep(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<Behaviour>().ToList())
            {
                if (behaviour.enabledSent && behaviour is MonoBehaviour) Send(behaviour, "OnDisable");
                behaviour.enabledSent = false;
                foreach (var c in Coroutines.Where(c => c.owner == (object)behaviour)) c.stopped = true;
            }
            foreach (var child in go.transform.children) Sleep(child.gameObject);
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var component in go.components) component.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                // Destroying an object sends OnDisable but no OnDestroy, unlike Unity, which also
                // calls OnDestroy on its scripts.
                Sleep(go);
                MarkDestroyed(go);
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                Scene.RemoveAll(g => g.destroyed);
                return;
            }
            var component = (Component)obj;
            // A destroyed component gets neither OnDisable nor OnDestroy here, unlike Unity.
            component.destroyed = true;
            component.gameObject.components.Remove(component);
            foreach (var c in Coroutines.Where(c => c.owner == (object)component)) c.stopped = true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if ((object)obj != null) Destroys.Add(new KeyValuePair<Object, double>(obj, ScaledTime + t));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Log("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return coroutine;
            }
            Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            bool more = false;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e) { LogException(e); }
            if (!more || coroutine.stopped)
            {
                coroutine.stopped = true;
                return;
            }
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.frame = FrameCount + 1;
            // Any yielded value other than WaitForSeconds just resumes the coroutine on the next
            // frame; Unity, given a yielded Coroutine, waits until that one finishes.
            coroutine.due = wait == null ? 0 : ScaledTime + wait.seconds;
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float rate)
        {
            Timers.Add(new Timer { owner = owner, method = method, due = ScaledTime + time, rate = rate, frame = FrameCount + 1 });
        }

        internal static void Frame()
        {
            FrameCount++;
            // Every frame lasts exactly one sixtieth of a second here, scaled by timeScale,
            // whereas Unity's deltaTime follows the real time each frame took.
            Time.deltaTime = Time.timeScale / 60f;
            ScaledTime += Time.deltaTime;
            UnscaledTime += 1 / 60.0;
            Behaviours.RemoveAll(b => b.destroyed);
            var behaviours = Behaviours.ToList();
            foreach (var b in behaviours)
                if (!b.started && b.isLive)
                {
                    b.started = true;
                    if (b is MonoBehaviour) Send(b, "Start");
                }
            foreach (var b in behaviours)
                if (b.started && b.isLive && b is MonoBehaviour) Send(b, "Update");
            foreach (var agent in behaviours.OfType<AI.NavMeshAgent>())
                if (agent.isLive) agent.Move();
            foreach (var load in Loads.ToList()) load.Advance();
            foreach (var coroutine in Coroutines.ToList())
                if (!coroutine.stopped && FrameCount >= coroutine.frame && ScaledTime + 1e-5 >= coroutine.due) Step(coroutine);
            Coroutines.RemoveAll(c => c.stopped);
            foreach (var timer in Timers.ToList())
            {
                if (timer.owner.destroyed) Timers.Remove(timer);
                else if (FrameCount >= timer.frame && ScaledTime + 1e-5 >= timer.due)
                {
                    if (timer.rate > 0) timer.due += timer.rate; else Timers.Remove(timer);
                    var method = FindMethod(timer.owner.GetType(), timer.method, 0);
                    if (method == null) Log("Trying to Invoke method: " + timer.owner.GetType().Name + "." + timer.method + " couldn't be called.");
                    else Call(() => method.Invoke(timer.owner, null));
                }
            }
            KeysDown.Clear();
            KeysUp.Clear();
            foreach (var pair in Destroys.ToList())
                if (ScaledTime + 1e-5 >= pair.Value)
                {
                    Destroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            if (PendingLoad != null) Load(PendingLoad);
        }

        internal static void Load(string name)
        {
            PendingLoad = null;
            foreach (var load in Loads) if (load.requested) load.Finish();
            foreach (var go in Scene.Concat(Prefabs).ToList()) MarkDestroyed(go);
            Scene.Clear(); Prefabs.Clear(); Behaviours.Clear(); Coroutines.Clear(); Timers.Clear(); Destroys.Clear(); Loads.Clear();
            if (!SceneNames.Contains(name)) SceneNames.Add(name);
            ActiveScene = name;
            Out.WriteLine("scene " + name);
            Building = true;
            try { BuildScene(name); }
            finally { Building = false; }
            foreach (var go in Scene.Where(g => g.transform.parentTransform == null).ToList()) Wake(go);
        }
    }
}
