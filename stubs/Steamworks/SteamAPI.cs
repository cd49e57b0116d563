// Stands in for Steamworks.NET's client: SteamAPI, Packsize, DllCheck, Callback<T> and CallResult<T>.
// Init succeeds for one local user; answers are queued and delivered by RunCallbacks.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        static bool running;
        static ulong lastCall;
        static readonly List<KeyValuePair<ulong, object>> queue = new List<KeyValuePair<ulong, object>>();
        internal static readonly Dictionary<Type, List<Delegate>> callbacks = new Dictionary<Type, List<Delegate>>();
        internal static readonly Dictionary<ulong, Action<object>> callResults = new Dictionary<ulong, Action<object>>();

        /// <summary>
        /// This always succeeds here, whereas Steamworks' SteamAPI.Init returns false when the
        /// Steam client is not running.
        /// </summary>
        public static bool Init() { running = true; return true; }

        public static void Shutdown() { running = false; }

        /// <summary>Delivers the callbacks and call results queued before this call, in order.</summary>
        public static void RunCallbacks()
        {
            if (!running) return;
            var due = queue.ToArray();
            queue.Clear();
            foreach (var item in due)
            {
                if (item.Key == 0)
                {
                    List<Delegate> list;
                    if (callbacks.TryGetValue(item.Value.GetType(), out list))
                        foreach (Delegate d in list.ToArray()) d.DynamicInvoke(item.Value);
                }
                else
                {
                    Action<object> deliver;
                    if (callResults.TryGetValue(item.Key, out deliver)) { callResults.Remove(item.Key); deliver(item.Value); }
                }
            }
        }

        /// <summary>Host side: forgets everything the stand-in holds (queue, registrations, stats, achievements, scores).</summary>
        public static void Reset()
        {
            running = false;
            lastCall = 0;
            queue.Clear();
            callbacks.Clear();
            callResults.Clear();
            SteamUserStats.Clear();
            SteamManager.s_instance = null;
        }

        internal static void Post(object callback) { queue.Add(new KeyValuePair<ulong, object>(0, callback)); }

        internal static SteamAPICall_t Answer(object result)
        {
            queue.Add(new KeyValuePair<ulong, object>(++lastCall, result));
            return new SteamAPICall_t(lastCall);
        }
    }

    /// <summary>
    /// Both checks always pass here; Steamworks.NET's versions test the struct packing and the
    /// native library.
    /// </summary>
    public static class Packsize { public static bool Test() { return true; } }

    public static class DllCheck { public static bool Test() { return true; } }

    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        public static Callback<T> Create(DispatchDelegate func)
        {
            List<Delegate> list;
            if (!SteamAPI.callbacks.TryGetValue(typeof(T), out list)) SteamAPI.callbacks[typeof(T)] = list = new List<Delegate>();
            list.Add(func);
            return new Callback<T>();
        }
    }

    public sealed class CallResult<T>
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        APIDispatchDelegate func;
        ulong call;

        public static CallResult<T> Create(APIDispatchDelegate func) { return new CallResult<T> { func = func }; }

        /// <summary>Waits for the given call's answer; a call set before and not yet answered is dropped.</summary>
        public void Set(SteamAPICall_t hAPICall)
        {
            if (call != 0) SteamAPI.callResults.Remove(call);
            call = hAPICall.m_SteamAPICall;
            // bIOFailure is always false here, whereas Steamworks can report an I/O failure.
            if (call != 0) SteamAPI.callResults[call] = r => { call = 0; func((T)r, false); };
        }
    }
}
