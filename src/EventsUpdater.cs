/*
 * Keeps itself alive across scene loads and flushes the queued events through Events.Update at the
 * end of every frame.
 */
using UnityEngine;
using System.Collections;

public class EventsUpdater : MonoBehaviour {
	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(this);
        StartCoroutine(UpdateEvents());
	}
	
	private IEnumerator UpdateEvents ()
    {
	    while (true)
        {
            yield return new WaitForEndOfFrame();
            Events.Update();
        }
	}
}
