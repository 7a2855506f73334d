using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each T gets its own static subscriber list and lock.
/// </summary>
public class EventBase<T> : EventBaseParent where T : EventBase<T>
{
    private static int LockCount = 0;

    private static Events.EventDelegate<T> events;

    public override void CallSync()
    {
        if (events == null)
            return;

        // A same-type CallSync raised from inside a handler is dropped, not deferred.
        if (LockCount > 0)
            return;

        MakeCall();
    }

    public static void Subscribe(Events.EventDelegate<T> del)
    {
        // Skips only when this delegate is the sole subscriber. Otherwise repeating Subscribe adds
        // another copy that is called again.
        if (events != null && events.Equals(del))
            return;

        events += del;
    }

    public static void Unsubscribe(Events.EventDelegate<T> del)
    {
        events -= del;
    }

    private void MakeCall()
    {
        LockCount++;

        // The invocation list is a snapshot, so subscription changes made inside handlers apply
        // from the next call.
        foreach (Delegate del in events.GetInvocationList())
        {
            objectArrayForOptimization[0] = this;
            try
            {
                // Each handler is invoked separately, so one that throws is logged and the rest
                // still run.
                del.Method.Invoke(del.Target, objectArrayForOptimization);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError("EventSystem. Exception \"" + e.InnerException.Message +
                        "\" occurs in invocation event \"" + del.Method.Name +
                        "\" for \"" + del.Target.GetType().Name + "\". Exception occurs in function \"" + e.InnerException.TargetSite.Name +
                        "\" in \"" + e.InnerException.TargetSite.DeclaringType + "\".");
            }
            catch (Exception e)
            {
                Debug.LogError("EventSystem. Exception in subscriber invoke: " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        LockCount--;
    }
}
