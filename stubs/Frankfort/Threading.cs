// Replacement for Frankfort.Threading (outside threading library): ThreadDispatchDelegate and a main-thread dispatcher drained each engine frame.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Frankfort.Threading
{
    public delegate void ThreadDispatchDelegate();
}

namespace Frankfort.Threading.Internal
{
    // Remembers which thread is the main one (the thread that calls Init: GameManager.Awake's).
    public static class MainThreadWatchdog
    {
        static Thread mainThread;

        public static void Init() { mainThread = Thread.CurrentThread; }

        public static bool CheckIfMainThread() { return mainThread != null && Thread.CurrentThread == mainThread; }
    }

    // Work handed over from other threads waits in a queue that each engine frame (EngineHost.OnFrame)
    // runs on the main thread; work handed over on the main thread runs at once. A failing delegate is
    // logged and the rest still run.
    public static class MainThreadDispatcher
    {
        static readonly Queue<ThreadDispatchDelegate> queue = new Queue<ThreadDispatchDelegate>();
        static bool hooked;

        public static void Init()
        {
            lock (queue)
            {
                if (hooked) return;
                hooked = true;
            }
            UnityEngine.EngineHost.OnFrame += Drain;
        }

        public static void DispatchToMainThread(ThreadDispatchDelegate work)
        {
            if (work == null) return;
            if (MainThreadWatchdog.CheckIfMainThread())
            {
                Run(work);
                return;
            }
            lock (queue) queue.Enqueue(work);
        }

        // Runs what is queued now; work queued while draining waits for the next drain.
        static void Drain()
        {
            ThreadDispatchDelegate[] pending;
            lock (queue)
            {
                if (queue.Count == 0) return;
                pending = queue.ToArray();
                queue.Clear();
            }
            foreach (var work in pending) Run(work);
        }

        static void Run(ThreadDispatchDelegate work)
        {
            try { work(); }
            catch (Exception e) { UnityEngine.Debug.LogError(e); }
        }
    }

    // The engine stand-in keeps no activity to watch over; Init is here for GameManager's call.
    public static class UnityActivityWatchdog
    {
        public static void Init() { }
    }
}
