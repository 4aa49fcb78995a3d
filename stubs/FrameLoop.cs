// Stand-in for the frame loop that the Unity player runs. The host builds a scene and sets the
// serialized fields first; then every new component of an active GameObject gets Awake and
// OnEnable (every Awake before any Start), Start before its first Update, Update each frame; due
// Invoke calls and tweens run in the frame they fall due. Messages are found by name, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Func<bool>> tweens = new List<Func<bool>>();
        private static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

        /// <summary>Wakes and starts what is new, then runs that many seconds of frames at a fixed step.</summary>
        public static void Run(float seconds, float step = 0.05f)
        {
            WakeAndStart();
            for (int n = (int)Math.Round(seconds / step); n > 0; n--)
            {
                Time.deltaTime = step;
                Time.time += step;
                foreach (Component c in Live()) if (c.started) Send(c, "Update");
                for (int i; (i = invokes.FindIndex(v => v.due <= Time.time + 1e-4f)) >= 0;)
                {
                    var v = invokes[i];
                    invokes.RemoveAt(i);
                    if (!v.target.destroyed) Call(v.target, v.method);
                }
                foreach (Func<bool> tween in tweens.ToArray()) if (!tween()) tweens.Remove(tween);
                WakeAndStart();
            }
        }

        /// <summary>Destroys every object, those kept across scene loads too: a new start.</summary>
        public static void Clear()
        {
            objects.Clear();
            tweens.Clear();
            invokes.Clear();
        }

        internal static void Remove(GameObject go)
        {
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        internal static void Later(MonoBehaviour target, string method, float time)
        {
            invokes.Add((Time.time + time, target, method));
            invokes.Sort((a, b) => a.due.CompareTo(b.due));
        }

        internal static void Wake(Component c)
        {
            c.awoken = true;
            Send(c, "Awake");
            if (!c.destroyed) Send(c, "OnEnable");
        }

        private static List<Component> Live()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeSelf) live.AddRange(go.components);
            return live;
        }

        private static void WakeAndStart()
        {
            foreach (Component c in Live()) if (!c.awoken && !c.destroyed) Wake(c);
            foreach (Component c in Live())
                if (c.awoken && !c.started && !c.destroyed) { c.started = true; Send(c, "Start"); }
        }

        internal static void Send(Component c, string message)
        {
            if (c is MonoBehaviour) Call(c, message, false);
        }

        private static void Call(Component c, string method, bool must = true)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                try { m.Invoke(c, null); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return;
            }
            if (must) Debug.Log("Trying to Invoke method: " + c.GetType().Name + "." + method + " couldn't be called.");
        }
    }
}
