// Stand-in for Unity's player loop, not the engine: the host steps frames and clears the scene.
// No gravity and no collision detection; the host reports contacts itself.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double resumeAt;
        }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        static double now;

        /// <summary>
        /// One frame: Start where due, Update, coroutines, then each Rigidbody moves.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            foreach (var behaviour in behaviours.ToArray())
            {
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.ToArray())
            {
                if (Runs(behaviour) && behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }
            // Here a coroutine stops only when its owner is destroyed; Unity also stops it when
            // the GameObject is deactivated.
            foreach (var routine in routines.ToArray())
            {
                if (routine.owner.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && now >= routine.resumeAt - 1e-6)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            // Bodies move here once per frame, after Update; Unity steps physics on its fixed
            // timestep before Update.
            foreach (var go in GameObject.all.ToArray())
            {
                var body = go.GetComponent<Rigidbody>();
                if (body != null && go.activeInHierarchy)
                {
                    var wind = go.GetComponent<ConstantForce>();
                    if (wind != null && wind.enabled)
                    {
                        body.velocity = body.velocity + wind.force * Time.deltaTime;
                    }
                    go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
                }
            }
            Input.mouseDown = Input.mouseUp = false;
        }

        /// <summary>
        /// Takes every object out of the scene, with its behaviours and coroutines.
        /// </summary>
        public static void Clear()
        {
            foreach (var go in GameObject.all.ToArray())
            {
                go.Remove();
            }
            routines.Clear();
            Application.pendingLevel = null;
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        // Awake for the behaviours that have just become active in hierarchy.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (var component in go.components.ToArray())
            {
                if (component is MonoBehaviour && !component.awake)
                {
                    component.awake = true;
                    Call(component, "Awake");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Resume(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                routine.frame = frame;
                routine.resumeAt = now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(routine);
            }
        }

        /// <summary>
        /// A Start declared as IEnumerator is only called here and its enumerator is dropped, so
        /// its body never runs; Unity runs such a Start as a coroutine.
        /// </summary>
        static void Call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
