// Stand-in for the Unity engine's own part, not Unity's code: it runs the frames of the scene (Start, Update,
// Invoke, 2D physics and contacts), delivers button clicks, and prints the exceptions that scripts throw, as
// Unity's console does, keeping them in exceptions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1f / 60f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Exception> exceptions = new List<Exception>();

        class Call
        {
            public MonoBehaviour script;
            public string method;
            public float time;
        }

        static readonly List<Call> invokes = new List<Call>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void Clear()
        {
            objects.Clear();
            exceptions.Clear();
            invokes.Clear();
            contacts.Clear();
            Input.held.Clear();
            Input.last.Clear();
            Time.time = 0;
        }

        internal static void Invoke(MonoBehaviour script, string method, float time)
        {
            invokes.Add(new Call { script = script, method = method, time = Time.time + time });
        }

        // One frame, with these keys held.
        public static void Frame(params KeyCode[] keys)
        {
            // Time moves by exactly 1/60 s per frame, unlike Unity, where each step is the frame's
            // real duration.
            Time.time += frameTime;
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(keys);

            List<MonoBehaviour> scripts = Active<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Run(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Run(script, "Update");
                }
            }

            foreach (Call call in invokes.Where(c => c.time <= Time.time).OrderBy(c => c.time).ToList())
            {
                invokes.Remove(call);
                if (!call.script.gameObject.destroyed)
                {
                    Run(call.script, call.method);
                }
            }

            // Bodies move once per frame, after Update and the invokes, and feel no gravity. Unity
            // steps 2D physics on its own fixed timestep before Update, and it applies gravity to
            // a Rigidbody2D by default.
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                body.velocity = new Vector2(body.velocity.x + body.force.x * frameTime, body.velocity.y + body.force.y * frameTime);
                body.force = new Vector2(0, 0);
                body.transform.Translate(new Vector3(body.velocity.x * frameTime, body.velocity.y * frameTime, 0));
            }
            Contacts();

            objects.RemoveAll(o => o.destroyed);
        }

        static void Contacts()
        {
            List<BoxCollider2D> boxes = Active<BoxCollider2D>();
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i];
                    BoxCollider2D b = boxes[j];
                    float overlapX = (a.size.x + b.size.x) / 2 - Math.Abs(a.transform.position.x - b.transform.position.x);
                    float overlapY = (a.size.y + b.size.y) / 2 - Math.Abs(a.transform.position.y - b.transform.position.y);
                    if (overlapX <= 0 || overlapY <= 0)
                    {
                        continue;
                    }
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                    {
                        continue;
                    }
                    touching.Add((a, b));
                    if (!contacts.Contains((a, b)))
                    {
                        Bounce(a, b, overlapX < overlapY);
                        Bounce(b, a, overlapX < overlapY);
                        Touch(a.gameObject, b.gameObject);
                        Touch(b.gameObject, a.gameObject);
                    }
                }
            }
            contacts = touching;
        }

        // Velocity reversed on the axis of the contact, where the body moves toward the other.
        static void Bounce(BoxCollider2D self, BoxCollider2D other, bool xAxis)
        {
            // Velocity is simply reversed, as with a fully bouncy material, and overlapping boxes
            // are not pushed apart. Unity's default 2D physics material has no bounciness, and
            // Unity separates the bodies.
            Rigidbody2D body = self.GetComponent<Rigidbody2D>();
            if (body == null)
            {
                return;
            }
            if (xAxis && body.velocity.x * (other.transform.position.x - self.transform.position.x) > 0)
            {
                body.velocity = new Vector2(-body.velocity.x, body.velocity.y);
            }
            else if (!xAxis && body.velocity.y * (other.transform.position.y - self.transform.position.y) > 0)
            {
                body.velocity = new Vector2(body.velocity.x, -body.velocity.y);
            }
        }

        static void Touch(GameObject self, GameObject other)
        {
            foreach (MonoBehaviour script in self.components.OfType<MonoBehaviour>().ToList())
            {
                Run(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }

        // Clicks the button of that name if it is on screen and interactable.
        public static bool Click(string name)
        {
            UI.Button button = objects
                .Where(o => o.name == name && o.activeInHierarchy)
                .Select(o => o.GetComponent<UI.Button>())
                .FirstOrDefault(b => b != null && b.interactable);
            if (button == null)
            {
                return false;
            }
            try
            {
                button.onClick();
            }
            catch (Exception e)
            {
                Report(e);
            }
            return true;
        }

        static List<T> Active<T>()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        static void Run(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(script, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            exceptions.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
