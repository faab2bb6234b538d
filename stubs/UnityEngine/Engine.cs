// Stand-in for the Unity engine: the host's frame step, with coroutines, bodies, contacts and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float time)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        // Runs one frame: Start and Update, coroutines, bodies, contacts, then due destroys.
        public static void Frame()
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(script => script.enabled && !script.started && !script.gameObject.destroyed))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (script.enabled && script.started && !script.gameObject.destroyed)
                {
                    Send(script, "Update");
                }
            }
            Time.time += Time.deltaTime;
            foreach (var waiting in routines.ToArray())
            {
                if (waiting.time <= Time.time + 1e-4f && routines.Remove(waiting) && !waiting.owner.gameObject.destroyed)
                {
                    Resume(waiting.owner, waiting.routine);
                }
            }
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                body.transform.position = body.transform.position + new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime);
            }
            Touch();
            foreach (var due in destroys.ToArray())
            {
                if (due.time <= Time.time + 1e-4f && destroys.Remove(due) && !due.obj.destroyed)
                {
                    due.obj.End();
                }
            }
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
        }

        // Forgets the ended scene's coroutines, contacts and pending destroys.
        internal static void Reset()
        {
            destroys.Clear();
            routines.Clear();
            contacts.Clear();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yielded value other than WaitForSeconds, null included, resumes on the next
                // frame; Unity's other yield instructions are not modelled.
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        internal static void Send(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        private static IEnumerable<T> Live<T>() where T : Component
        {
            return SceneManager.objects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        internal static IEnumerable<Collider2D> Colliders()
        {
            return Live<Collider2D>().Where(box => box.enabled);
        }

        // Boxes that overlap or touch are in contact; each pair gets Enter, Stay each frame, then Exit.
        private static void Touch()
        {
            // Unity reports 2D contacts only when one of the pair has a Rigidbody2D. Here every
            // pair of enabled boxes is tested, so static boxes that touch get messages too.
            Collider2D[] boxes = Colliders().ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    Vector3 a = boxes[i].transform.position, b = boxes[j].transform.position;
                    if (Math.Abs(a.x - b.x) <= (boxes[i].size.x + boxes[j].size.x) / 2 + 1e-4f
                        && Math.Abs(a.y - b.y) <= (boxes[i].size.y + boxes[j].size.y) / 2 + 1e-4f)
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = contacts;
            contacts = now;
            foreach (var pair in now)
            {
                Contact(pair.Item1, pair.Item2, before.Contains(pair) ? "Stay" : "Enter");
            }
            foreach (var pair in before.Where(pair => !now.Contains(pair)))
            {
                Contact(pair.Item1, pair.Item2, "Exit");
            }
        }

        private static void Contact(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            // Collision2D here holds only the other object, with none of Unity's contact points or
            // relative velocity.
            Message(a.gameObject, message, trigger ? b : new Collision2D(b.gameObject));
            Message(b.gameObject, message, trigger ? a : new Collision2D(a.gameObject));
        }

        private static void Message(GameObject target, string message, object other)
        {
            foreach (Component component in target.components.ToArray())
            {
                if (!target.destroyed)
                {
                    Send(component, message, other);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
