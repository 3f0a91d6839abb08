// Stand-in for the phone's UI thread (Android's main looper): one thread runs every dispatch, timer and
// posted continuation in order; it also tells when the app has nothing left to do (idle).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Phone
{
    public sealed class MainLoop : SynchronizationContext
    {
        sealed class Timer { public DateTime Due; public TimeSpan Interval; public Func<bool> Callback; public bool Again; }

        // A timer due within this time keeps the app busy; later ones are left for the next commands. A timer that
        // asked to run again ticks in the background (clocks, carousels) and keeps nothing busy.
        static readonly TimeSpan Soon = TimeSpan.FromMilliseconds(250);
        static readonly TimeSpan TickerInterval = TimeSpan.FromMilliseconds(16);

        readonly object gate = new object();
        readonly Queue<(SendOrPostCallback Callback, object State)> queue = new Queue<(SendOrPostCallback, object)>();
        readonly List<Timer> timers = new List<Timer>();
        readonly Thread thread;
        int operations;
        bool running, stopped;
        long lastWork = Stopwatch.GetTimestamp();
        DateTime lastTick;

        public MainLoop()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "phone-main" };
            thread.Start();
        }

        /// <summary>Called for each animation frame while the ticker is on (set by the ticker).</summary>
        public Action Tick;
        public bool TickerOn;
        /// <summary>True while the user has a question to answer: work waiting on it does not keep the app busy.</summary>
        public Func<bool> WaitingForUser = () => false;
        /// <summary>Exceptions thrown by work on the main thread (the app would crash on a phone).</summary>
        public event Action<Exception> Crash;

        public bool IsMainThread => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                queue.Enqueue((d, state));
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread) { d(state); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, null);
                done.Wait();
            }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Invoke<T>(Func<T> f)
        {
            T result = default(T);
            Send(_ => result = f(), null);
            return result;
        }

        public void Invoke(Action a) => Send(_ => a(), null);

        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => Interlocked.Increment(ref operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
            {
                timers.Add(new Timer { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(gate);
            }
        }

        public void Wake() { lock (gate) Monitor.PulseAll(gate); }

        public void Stop() { lock (gate) { stopped = true; Monitor.PulseAll(gate); } }

        /// <summary>Nothing queued or running, no timer due soon, no service call or async handler in flight
        /// (unless it waits for the user), and nothing has run for a short while.</summary>
        public bool IsIdle
        {
            get
            {
                lock (gate)
                {
                    if (queue.Count > 0 || running)
                        return false;
                    var now = DateTime.UtcNow;
                    foreach (var t in timers)
                        if (!t.Again && t.Due - now < Soon)
                            return false;
                    if (Volatile.Read(ref operations) > 0 && !WaitingForUser())
                        return false;
                    return Stopwatch.GetElapsedTime(Volatile.Read(ref lastWork)) > TimeSpan.FromMilliseconds(40);
                }
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action work = null;
                bool tick = false;
                lock (gate)
                {
                    while (work == null)
                    {
                        if (stopped)
                            return;
                        var now = DateTime.UtcNow;
                        if (queue.Count > 0)
                        {
                            var item = queue.Dequeue();
                            work = () => item.Callback(item.State);
                            break;
                        }
                        Timer due = null;
                        foreach (var t in timers)
                            if (t.Due <= now && (due == null || t.Due < due.Due))
                                due = t;
                        if (due != null)
                        {
                            timers.Remove(due);
                            work = () =>
                            {
                                if (due.Callback())
                                    lock (gate) { due.Due = DateTime.UtcNow + due.Interval; due.Again = true; timers.Add(due); }
                            };
                            break;
                        }
                        if (TickerOn && Tick != null && now - lastTick >= TickerInterval)
                        {
                            lastTick = now;
                            work = Tick;
                            tick = true;
                            break;
                        }
                        var wait = TimeSpan.FromSeconds(1);
                        foreach (var t in timers)
                            if (t.Due - now < wait)
                                wait = t.Due - now;
                        if (TickerOn && wait > TickerInterval)
                            wait = TickerInterval;
                        Monitor.Wait(gate, wait < TimeSpan.Zero ? TimeSpan.Zero : wait);
                    }
                    running = true;
                }
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    Crash?.Invoke(e);
                }
                finally
                {
                    lock (gate)
                    {
                        running = false;
                        // Animation frames alone do not keep the app busy (a spinner may turn forever).
                        if (!tick)
                            Volatile.Write(ref lastWork, Stopwatch.GetTimestamp());
                    }
                }
            }
        }
    }
}
