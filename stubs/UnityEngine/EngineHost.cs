// Part of the Unity engine stand-in.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: runs frames, presses keys, and clears everything between runs.
    /// </summary>
    public static class EngineHost
    {
        // scene root objects in sibling order
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// One frame: advances Time, sends Start (first frame of a component) then Update to every active
        /// and enabled MonoBehaviour, advances the coroutines, then forgets the keys pressed for this frame.
        /// </summary>
        public static void RunFrame(float deltaTime = 1f / 30f)
        {
            Time.frames++;
            Time.delta = deltaTime;
            Time.now += deltaTime;
            Input.down.UnionWith(Input.pending);
            Input.pending.Clear();

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                root.collectInChildren(typeof(MonoBehaviour), false, scripts);
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (!s.started && !s.destroyed && s.isActiveAndEnabled)
                {
                    s.started = true;
                    s.sendMessage("Start");
                }
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (s.started && !s.destroyed && s.isActiveAndEnabled)
                {
                    s.sendMessage("Update");
                }
            }

            foreach (Coroutine c in coroutines.ToArray())
            {
                c.advance();
            }
            coroutines.RemoveAll(c => c.done);
            Graphic.advanceFades();

            Input.down.Clear();
        }

        /// <summary>Presses a key: Input.GetKeyDown sees it during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.pending.Add(key);
        }

        /// <summary>Destroys every object (without OnDestroy, so no app code runs) and clears coroutines, Time, input, PlayerPrefs, the quit request and loaded resources.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                root.destroyTree(false);
            }
            coroutines.Clear();
            Time.now = 0;
            Time.delta = 0;
            Time.frames = 0;
            Input.pending.Clear();
            Input.down.Clear();
            PlayerPrefs.values.Clear();
            Application.isQuit = false;
            Application.exitCode = 0;
            Resources.cache.Clear();
            Graphic.fading.Clear();
            Microphone.recordings.Clear();
        }
    }
}
