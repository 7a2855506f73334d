/*
 * Typed event base: each event type T has its own static subscriber list and reentrancy counter.
 * CallSync invokes each subscriber through reflection with this event object and logs any
 * exception, so one failing handler does not stop the rest. While a dispatch of T is running, any
 * further CallSync of T is dropped.
 */
using System;
using System.Reflection;
using UnityEngine;

public class EventBase<T> : EventBaseParent where T : EventBase<T>
{
    /// <summary>
    /// Static fields are separate for each closed generic type, so each event type has its own
    /// counter and its own list.
    /// </summary>
    private static int LockCount = 0;

    private static Events.EventDelegate<T> events;

    public override void CallSync()
    {
        if (events == null)
            return;

        if (LockCount > 0)
            return;

        MakeCall();
    }

    public static void Subscribe(Events.EventDelegate<T> del)
    {
        // A delegate already in the list is not added again.
        if (events != null && Array.IndexOf(events.GetInvocationList(), del) >= 0)
            return;

        events += del;
    }

    public static void Unsubscribe(Events.EventDelegate<T> del)
    {
        events -= del;
    }

    private void MakeCall()
    {
        // The counter stays raised during the loop, so a handler that synchronously raises the
        // same event type is ignored instead of recursing.
        LockCount++;

        // The invocation list is taken once, so handlers added during the dispatch are not called
        // this time.
        foreach (Delegate del in events.GetInvocationList())
        {
            // The one-element argument array is shared by every event type, so it is filled again
            // before each Invoke.
            objectArrayForOptimization[0] = this;
            try
            {
                del.Method.Invoke(del.Target, objectArrayForOptimization);
            }
            catch (TargetInvocationException e)
            {
                // A static handler has no target, and the inner exception may have no target site.
                MethodBase site = e.InnerException.TargetSite;
                Debug.LogError("EventSystem. Exception \"" + e.InnerException.Message +
                        "\" occurs in invocation event \"" + del.Method.Name +
                        "\" for \"" + (del.Target != null ? del.Target.GetType() : del.Method.DeclaringType).Name + "\". Exception occurs in function \"" + (site != null ? site.Name : "") +
                        "\" in \"" + (site != null ? site.DeclaringType : null) + "\".");
            }
            catch (Exception e)
            {
                Debug.LogError("EventSystem. Exception in subscriber invoke: " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        LockCount--;
    }
}
