/*
 * Records the root name of whichever object last stayed in this trigger. With several objects
 * inside, the value is the one Unity reported last in that step.
 */
using UnityEngine;


public class TrailerZoneTriggerListener : MonoBehaviour
{
	private string nameOfCheckingGameObj;
	private GameObject root;

	public string NameOfCheckingGameObj
	{
		get { return nameOfCheckingGameObj; }
		set { nameOfCheckingGameObj = value; }
	}

	void Start () 
	{

	}

	void Update () 
	{
	
	}

	void OnTriggerStay(Collider other)
	{
		root = other.gameObject.transform.root.gameObject;
		nameOfCheckingGameObj = root.name;
	}
}
