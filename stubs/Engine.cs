// Stand-in for Unity's player loop. One Step is one fixed step of 0.02 s: pending Start calls, FixedUpdate,
// the trigger messages of BoxCollider2D boxes, due invokes, coroutines and tweens, then the destroys and a
// pending scene load. There is no physics beyond the trigger boxes and no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double due;
            public int frame;
        }

        public const double step = 0.02;
        public static bool quit;
        internal static double now;
        static int frame;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> destroys = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Every object of the loaded scene, parents before children; activeOnly leaves out inactive ones
        // and all below them.
        public static List<GameObject> All(bool activeOnly)
        {
            var all = new List<GameObject>();
            foreach (Transform root in roots)
            {
                Collect(root, activeOnly, all);
            }
            return all;
        }

        static List<GameObject> Collect(Transform transform, bool activeOnly, List<GameObject> all)
        {
            if (!activeOnly || transform.gameObject.activeSelf)
            {
                all.Add(transform.gameObject);
                foreach (Transform child in transform.children)
                {
                    Collect(child, activeOnly, all);
                }
            }
            return all;
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) =>
            objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        // Awake and OnEnable for the behaviours below an active object that have not had them.
        internal static void Wake(GameObject root)
        {
            if (!root.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in Behaviours(Collect(root.transform, true, new List<GameObject>())).Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
                behaviour.Send("OnEnable");
            }
        }

        public static void Step()
        {
            now += step;
            frame++;
            List<MonoBehaviour> behaviours = Behaviours(All(true));
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled))
            {
                behaviour.Send("FixedUpdate");
            }
            Triggers();
            foreach (Call call in invokes.ToArray())
            {
                if (invokes.Contains(call) && call.due <= now + 1e-6)
                {
                    if (call.rate < 0f)
                    {
                        invokes.Remove(call);
                    }
                    else
                    {
                        call.due += call.rate;
                    }
                    call.owner.Send(call.method);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.frame < frame && routine.due <= now + 1e-6)
                {
                    Advance(routine);
                }
            }
            DG.Tweening.DOTween.Update((float)step);
            foreach (GameObject destroyed in destroys.Where(o => !o.destroyed).ToList())
            {
                Transform parent = destroyed.transform.parent;
                (parent == null ? roots : parent.children).Remove(destroyed.transform);
                Collect(destroyed.transform, false, new List<GameObject>()).ForEach(o => o.destroyed = true);
            }
            destroys.Clear();
            invokes.RemoveAll(call => call.owner.gameObject.destroyed);
            routines.RemoveAll(routine => routine.owner.gameObject.destroyed);
            if (SceneManager.pending >= 0)
            {
                All(false).ForEach(o => o.destroyed = true);
                roots.Clear();
                invokes.Clear();
                routines.Clear();
                touching.Clear();
                SceneManager.builders[SceneManager.pending]();
                SceneManager.pending = -1;
                roots.ToList().ForEach(root => Wake(root.gameObject));
            }
        }

        internal static void Advance(Routine routine)
        {
            routine.frame = frame;
            if (routine.routine.MoveNext())
            {
                routine.due = now + ((routine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
            }
            else
            {
                routines.Remove(routine);
            }
        }

        // Two enabled boxes of active objects that begin to overlap get OnTriggerEnter2D, and
        // OnTriggerExit2D when they part or one is disabled or destroyed.
        static void Triggers()
        {
            List<Collider2D> boxes = All(true).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> was = touching;
            touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (Overlap(boxes[i], boxes[j]))
                    {
                        (Collider2D, Collider2D) pair = was.Contains((boxes[j], boxes[i])) ? (boxes[j], boxes[i]) : (boxes[i], boxes[j]);
                        touching.Add(pair);
                        if (!was.Contains(pair))
                        {
                            Tell(pair, "OnTriggerEnter2D");
                        }
                    }
                }
            }
            foreach ((Collider2D, Collider2D) pair in was.Where(p => !touching.Contains(p)))
            {
                Tell(pair, "OnTriggerExit2D");
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Mathf.Abs(d.x) * 2f < Mathf.Abs(sa.x) + Mathf.Abs(sb.x) && Mathf.Abs(d.y) * 2f < Mathf.Abs(sa.y) + Mathf.Abs(sb.y);
        }

        static void Tell((Collider2D, Collider2D) pair, string message)
        {
            foreach (var (to, other) in new[] { pair, (pair.Item2, pair.Item1) })
            {
                if (!to.gameObject.destroyed)
                {
                    foreach (MonoBehaviour behaviour in to.gameObject.GetComponents<MonoBehaviour>())
                    {
                        behaviour.Send(message, other);
                    }
                }
            }
        }
    }
}
