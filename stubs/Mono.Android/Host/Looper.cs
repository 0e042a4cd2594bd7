// Stand-in for Android: the one UI thread (main looper) that runs the app's UI actions in turn.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.Host
{
    internal sealed class Looper
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;
        private readonly Action<Exception> onCrash;
        private readonly object gate = new object();
        private int pending;

        public Looper(Action<Exception> onCrash)
        {
            this.onCrash = onCrash;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent
        {
            get { return Thread.CurrentThread == thread; }
        }

        public void Post(Action action)
        {
            lock (gate) pending++;
            try
            {
                queue.Add(action);
            }
            catch (InvalidOperationException)
            {
                lock (gate) { pending--; Monitor.PulseAll(gate); }
            }
        }

        // Runs func on the UI thread and hands its result (or its exception) to the caller.
        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrent) return func();
            if (queue.IsAddingCompleted) throw new ObjectDisposedException("device", "The device is stopped");
            T result = default(T);
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) throw error;
            return result;
        }

        // Runs an app action; an exception escaping it is a crash, recorded, not thrown on.
        public void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                onCrash(e);
            }
        }

        public void Idle()
        {
            if (IsCurrent) return;
            lock (gate)
            {
                while (pending > 0) Monitor.Wait(gate);
            }
        }

        public void Stop()
        {
            queue.CompleteAdding();
            if (!IsCurrent) thread.Join(5000);
        }

        private void Loop()
        {
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                // An exception from a posted action goes to onCrash and the loop goes on, while on
                // Android an uncaught exception on the main looper ends the process.
                Guard(action);
                lock (gate)
                {
                    pending--;
                    Monitor.PulseAll(gate);
                }
            }
        }
    }
}
