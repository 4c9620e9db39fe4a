// Stand-in for the Unity engine (MonoBehaviour, coroutines, Invoke, Time and the player loop): not
// the real engine. The host (the example, a test) runs frames with PlayerLoop.RunFrame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        [NonCloned]
        private bool awoken;
        [NonCloned]
        internal bool started;
        [NonCloned]
        internal bool running;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                SendMessage("Awake");
            }
            if (enabled && !running && gameObject.activeInHierarchy)
            {
                running = true;
                SendMessage("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (running)
            {
                running = false;
                SendMessage("OnDisable");
            }
            if (!gameObject.activeInHierarchy)
            {
                PlayerLoop.coroutines.RemoveAll(c => c.owner == this);
            }
        }

        /// <summary>
        /// The component gets OnDisable but never OnDestroy, which Unity sends to a destroyed
        /// behaviour.
        /// </summary>
        internal override void DestroyComponent()
        {
            Deactivate();
            PlayerLoop.coroutines.RemoveAll(c => c.owner == this);
            PlayerLoop.invokes.RemoveAll(i => i.owner == this);
            base.DestroyComponent();
        }

        /// <summary>
        /// Calls the parameterless method of that name, public or not, if the class has one. As in
        /// Unity, an exception is logged and the game goes on.
        /// </summary>
        internal void SendMessage(string methodName)
        {
            MethodInfo method = FindMethod(GetType(), methodName);
            if (method == null)
            {
                return;
            }
            try
            {
                // Any return value is dropped, so a Start or other message written as an
                // IEnumerator never runs its body, while Unity runs such a Start as a coroutine.
                method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            return method;
        }

        /// <summary>
        /// Runs the routine to its first yield at once; PlayerLoop resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Resume();
            if (!coroutine.done)
            {
                PlayerLoop.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, methodName = methodName, nextTime = Time.time + time, repeatRate = repeatRate });
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.invokes.Exists(i => i.owner == this && i.methodName == methodName);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal bool done;
        private int resumeFrame;
        private float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return Time.frameCount >= resumeFrame && Time.time >= resumeTime; }
        }

        internal void Resume()
        {
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
                return;
            }
            if (done)
            {
                return;
            }
            // Any yield other than WaitForSeconds, such as a nested IEnumerator or Coroutine,
            // waits just one frame; Unity waits for the nested routine to finish.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeFrame = Time.frameCount + 1;
            resumeTime = wait == null ? 0 : Time.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Each frame is a fixed 0.02 seconds here, while Unity's deltaTime follows the real
            // frame time.
            get { return 0.02f; }
        }

        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)(frameCount * (double)deltaTime); }
        }

        internal static void NextFrame()
        {
            frameCount++;
        }
    }

    /// <summary>
    /// What Unity's player loop does each frame: Start then Update on every running behaviour,
    /// then the coroutines and Invoke calls that are due, then the delayed Destroy calls.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal float nextTime;
            internal float repeatRate;
        }

        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();

        public static void RunFrame()
        {
            Time.NextFrame();
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null || !behaviour.running)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
                if (behaviour.running)
                {
                    // Only Start and Update are sent; Unity also sends FixedUpdate and LateUpdate.
                    behaviour.SendMessage("Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && coroutines.Contains(coroutine) && coroutine.Ready)
                {
                    coroutine.Resume();
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (invokes.Contains(invocation) && Time.time >= invocation.nextTime)
                {
                    invocation.nextTime += invocation.repeatRate;
                    invocation.owner.SendMessage(invocation.methodName);
                }
            }
            foreach (KeyValuePair<Object, float> pending in pendingDestroys.ToArray())
            {
                if (Time.time >= pending.Value)
                {
                    pendingDestroys.Remove(pending);
                    Object.Destroy(pending.Key);
                }
            }
        }
    }
}
