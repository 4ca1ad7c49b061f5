// Stand-in for the Unity engine's player loop (not rebuilt here): the host program calls Frame() to run
// one frame of Start, Update, coroutines, tweens, OnPostRender and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;
    }

    public static class Host
    {
        public const float FrameTime = 1f / 30f;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static double time;

        // Tween engines hook their update here; it runs once a frame after the coroutines.
        public static event Action<float> Tick;

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            time += FrameTime;
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour behaviour in live)
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in live)
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) Send(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || !coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
                else if (time + 1e-6 >= coroutine.resumeAt) Advance(coroutine);
            }
            coroutines.RemoveAll(c => c.done);
            Tick?.Invoke(FrameTime);
            foreach (MonoBehaviour behaviour in live)
                if (behaviour.gameObject.activeInHierarchy && behaviour.GetComponent<Camera>() != null) Send(behaviour, "OnPostRender");
            DestroyPending();
        }

        public static void DestroyPending()
        {
            while (destroyQueue.Count > 0)
            {
                Object target = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                // A destroyed component is only marked and stays in its object's component list,
                // with no OnDisable or OnDestroy sent, whereas Unity calls both and removes the
                // component.
                if (target is GameObject gameObject) Kill(gameObject);
                else target.destroyed = true;
            }
        }

        // Destroys every object at once, as leaving a scene does.
        public static void Unload()
        {
            // Roots passed to DontDestroyOnLoad die too, since that call does nothing here, unlike
            // Unity, which keeps them across a scene change.
            foreach (GameObject gameObject in GameObject.all.ToArray())
                if (gameObject.transform.parent == null) Kill(gameObject);
            coroutines.Clear();
            destroyQueue.Clear();
        }

        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            foreach (Transform child in gameObject.transform.children.ToArray()) Kill(child.gameObject);
            foreach (Component component in gameObject.components)
                if (component is MonoBehaviour behaviour && behaviour.awoken) Send(behaviour, "OnDestroy");
            gameObject.destroyed = true;
            gameObject.transform.parent = null;
            GameObject.all.Remove(gameObject);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject gameObject in GameObject.all.ToArray())
                if (gameObject.activeInHierarchy && !destroyQueue.Contains(gameObject))
                    foreach (Component component in gameObject.components)
                        if (component is MonoBehaviour behaviour) found.Add(behaviour);
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        // Runs a coroutine to its next yield; null waits a frame, WaitForSeconds its time.
        static void Advance(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            // Any yielded value other than WaitForSeconds, including another Coroutine or
            // IEnumerator, waits one frame only, where Unity would wait for the nested routine to
            // finish.
            float wait = coroutine.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            coroutine.resumeAt = time + Math.Max(wait, FrameTime / 2);
        }

        internal static void Activate(GameObject gameObject, bool on)
        {
            foreach (Component component in gameObject.components.ToArray())
                if (component is MonoBehaviour behaviour) Enable(behaviour, on);
            foreach (Transform child in gameObject.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static void Enable(MonoBehaviour behaviour, bool on)
        {
            if (on && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            Send(behaviour, on ? "OnEnable" : "OnDisable");
            if (!on) coroutines.FindAll(c => c.owner == behaviour).ForEach(c => c.done = true);
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[(type, message)] = method;
            }
            // An exception from a script passes straight out of Frame and skips the rest of that
            // frame, while Unity logs it and carries on with the other scripts.
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // Instantiate: copies the hierarchy, re-points references inside it, then wakes the copy.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (Object made in map.Values)
                if (made is Component component) Repoint(component, map);
            if (copy.activeInHierarchy) Activate(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            // MemberwiseClone shares every field that holds no Object, so a List or an array of
            // plain values is the same instance in original and copy, whereas Unity's Instantiate
            // gives the copy its own serialized data.
            GameObject copy = (GameObject)original.Copy();
            map[original] = copy;
            copy.components = new List<Component>();
            foreach (Component component in original.components)
            {
                Component made = (Component)component.Copy();
                made.gameObject = copy;
                if (made is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(made);
                map[component] = made;
            }
            copy.transform = (Transform)map[original.transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentField = null;
            copy.transform.parent = parent;
            GameObject.all.Add(copy);
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static void Repoint(Component component, Dictionary<Object, Object> map)
        {
            for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object target && map.TryGetValue(target, out Object made)) field.SetValue(component, made);
                    else if (value is Object[] array)
                    {
                        Object[] copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied[i] is Object item && map.TryGetValue(item, out Object madeItem)) copied[i] = madeItem;
                        field.SetValue(component, copied);
                    }
                }
        }
    }
}
