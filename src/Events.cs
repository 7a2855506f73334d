/*
 * Static event hub. Subscribe and Unsubscribe go to the per-type lists in EventBase, and CallSync
 * dispatches at once. Call queues an event for the next Update, which EventsUpdater runs once per
 * frame.
 */
using System;
using System.Collections.Generic;

public class Events
{
    private static List<EventBaseParent> execList = new List<EventBaseParent>();
    private static List<EventBaseParent> backList = new List<EventBaseParent>();//чтобы скрыть новые ивенты в списке выполняемых ивентов не оч. красиво, но чтоб не терялись новые вызовы

    public delegate void EventDelegate<T>(T eventObject) where T : EventBase<T>;//ивент-делегат

    public static void Subscribe<T>(EventDelegate<T> del) where T : EventBase<T>
    {
        EventBase<T>.Subscribe(del);
    }

    public static void Unsubscribe<T>(EventDelegate<T> del) where T : EventBase<T>
    {
        EventBase<T>.Unsubscribe(del);
    }

    public static void Call<T>(T eventObject) where T : EventBase<T>
    {
        execList.Add(eventObject);
    }

    public static void CallSync<T>(T eventObject) where T : EventBase<T>
    {
        eventObject.CallSync();
    }

    /// <summary>
    /// Runs every queued event and then empties the queue.
    /// </summary>
    public static void Update()
    {
        List<EventBaseParent> swap;
        // The lists are swapped before any event runs, so events queued by handlers land in the
        // fresh execList and run on the next Update rather than in this loop.
        swap = execList;
        execList = backList;
        backList = swap;

        foreach (EventBaseParent eventObject in backList)
        {
            eventObject.CallSync();
        }

        backList.Clear();
    }
}
