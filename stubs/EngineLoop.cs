// Stand-in for the Unity engine's own loop, which the example drives in the engine's place: adding
// a component calls its Awake; the first frame calls Start; each frame calls Update on each enabled
// MonoBehaviour of an active object, then resumes the coroutines that are due.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private class Coroutine
        {
            public IEnumerator routine;
            public double resumeAt;
        }

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Game time in seconds: the sum of the frames' Time.deltaTime.
        /// </summary>
        private static double gameTime;

        /// <summary>
        /// Unloads the scene: its behaviours, coroutines and held keys are dropped and no load is
        /// asked for. PlayerPrefs and Time.timeScale stay, as they do in the engine.
        /// </summary>
        public static void Reset()
        {
            behaviours.Clear();
            started.Clear();
            coroutines.Clear();
            Input.held.Clear();
            Application.levelRequested = null;
        }

        /// <summary>
        /// Holds the key down for the next frame.
        /// </summary>
        public static void HoldKey(KeyCode key)
        {
            Input.held.Add(key);
        }

        public static void Frame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            gameTime += Time.deltaTime;
            List<MonoBehaviour> running = behaviours.FindAll(b => b.enabled && b.gameObject.activeSelf);
            foreach (MonoBehaviour behaviour in running)
            {
                if (started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (gameTime >= coroutine.resumeAt)
                {
                    Advance(coroutine);
                }
            }
            Input.held.Clear();
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            Advance(new Coroutine { routine = routine });
        }

        /// <summary>
        /// Calls the behaviour's method of that name, public or not, if it has one, and gives back
        /// what it returns.
        /// </summary>
        internal static object Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// Runs the coroutine to its next yield, a WaitForSeconds, and keeps it until that is due.
        /// </summary>
        private static void Advance(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (coroutine.routine.MoveNext())
            {
                coroutine.resumeAt = gameTime + ((WaitForSeconds)coroutine.routine.Current).seconds;
                coroutines.Add(coroutine);
            }
        }
    }
}
