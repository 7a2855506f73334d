/*
 * Manages the link between a car and a trailer as a state machine held in currentState. Trigger
 * enter and exit events on this connector move it between none, canConnect, connected and
 * canDisconnect, and the trailer's root is recorded when its children_connector enters. Connect
 * and ConnectForTutor attach the trailer by lining up its pivot_point and parenting it under the
 * car's root. Disconnect releases it only from canDisconnect. The hard methods join the trailer
 * with a ConfigurableJoint instead, and FixTrailer pushes back a joined trailer that closes in.
 */
using UnityEngine;

public class CarConnector : MonoBehaviour
{
	/// <summary>
	/// Static reference that Awake overwrites, so it points at the connector that woke last.
	/// </summary>
	public static CarConnector instance;

	private TrailerConnectorState currentState;

	/// <summary>
	/// The trailer's root object. It is set when a trailer connector enters or by ConnectForTutor,
	/// and trigger exits leave it in place.
	/// </summary>
	public GameObject rootObjOfTrailer;
	private GameObject childConnector;

	// variables to hard connection 
	private ConfigurableJoint joint;
	/// <summary>
	/// Distance in z that FixTrailer shifts the trailer on each call while it is too close.
	/// </summary>
	private float trailerFixVal = 0.04f;
	/// <summary>
	/// Distance from trailer to car root, recorded by ConnectObjectsHard. FixTrailer measures
	/// closeness against it.
	/// </summary>
	private float distanceOnConnect;
	/// <summary>
	/// How much closer than distanceOnConnect the trailer may come before FixTrailer steps in.
	/// </summary>
	private float distanceRadius = 1f;
	JointLimits limits= new JointLimits();

	/// <summary>
	/// Returns true only when the trailer root has a TrailerTriggerListener that reports being in a
	/// zone. A missing listener logs an error and gives false.
	/// </summary>
	bool CheckZone()
	{
		if (rootObjOfTrailer.GetComponent<TrailerTriggerListener>())
		{
			TrailerTriggerListener trailerListener = rootObjOfTrailer.GetComponent<TrailerTriggerListener>();

			if (trailerListener.IsInZone)
			{
				return true;
			}
		}
		else
		{
			Debug.LogError("cant GetComponent<TrailerZoneTriggerListener> in " + rootObjOfTrailer.name);
		}

		return false;
	}

	/// <summary>
	/// Gives the trailer root's name. If no trailer has been recorded, it logs an error and returns
	/// null.
	/// </summary>
	public string GetCurentConectedTrailerName()
	{
		if (rootObjOfTrailer)
		{
			return rootObjOfTrailer.name;		
		}
		else
		{
			Debug.LogError("cant get name, rootObjOfTrailer is NULL");
		}

		return null;
	}

	void Awake()
	{
		currentState = TrailerConnectorState.none;
		instance = this;
	}

	public TrailerConnectorState CurrentState
	{
		get{ return currentState;}
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerEnter(Collider enteredCollider)
	{	
		// Entering a collider named TrailerZone while connected makes the trailer eligible for
		// disconnecting.
		if (enteredCollider.name == "TrailerZone" && currentState == TrailerConnectorState.connected)
		{
			currentState = TrailerConnectorState.canDisconnect;
		}
		
		// A trailer connector only has an effect from none. There it enables connecting and
		// records the top of that collider's hierarchy as the trailer. Every other state ignores
		// it.
		if (enteredCollider.name == "children_connector")
		{
			switch (currentState)
			{
			case TrailerConnectorState.none:
					
				currentState = TrailerConnectorState.canConnect;
				SetTrailerObj(enteredCollider.transform.root.gameObject);
				break;
			
			case TrailerConnectorState.canConnect:
				break;
				
			case TrailerConnectorState.connected:
				break;
				
			case TrailerConnectorState.canDisconnect:
				break;
			}
		}
	}
	
	void FixTrailer()
	{
		// Only a trailer that is attached, connected or canDisconnect, is adjusted.
		if (currentState == TrailerConnectorState.connected || currentState == TrailerConnectorState.canDisconnect)
		{		
			float checkedDist = Vector3.Distance(rootObjOfTrailer.transform.position, transform.root.transform.position);
			RigidbodyConstraints constraints = new RigidbodyConstraints();
			
			// The trailer is held and nudged back once it comes more than distanceRadius closer
			// than at connect time. Connected at 6 units, this starts below 5.
			if (checkedDist < distanceOnConnect - distanceRadius)
			{
				// Pushes the car forward along its own z axis, away from the trailer.
				transform.root.rigidbody.AddRelativeForce(Vector3.forward * 200000);
				
				// A kinematic trailer can be placed directly: its z is lowered by trailerFixVal on
				// each call while it stays too close.
				rootObjOfTrailer.rigidbody.isKinematic = true;
				rootObjOfTrailer.transform.localPosition = new Vector3(rootObjOfTrailer.transform.position.x,
				                                                       rootObjOfTrailer.transform.position.y,
				                                                       rootObjOfTrailer.transform.position.z - 
				                                                       trailerFixVal);
			}
			else
			{
				// Once the trailer is back outside the band, it returns to physics.
				rootObjOfTrailer.rigidbody.isKinematic = false;
			} 
		}
	}

	void OnTriggerExit(Collider enteredCollider)
	{
		// Leaving a zone or a trailer connector undoes the "can" states: canConnect falls back to
		// none and canDisconnect back to connected. none and connected stay as they are.
		if (enteredCollider.name == "TrailerZone" || enteredCollider.name == "children_connector")
		{
			switch (currentState)
			{
			case TrailerConnectorState.none:
				break;
				
			case TrailerConnectorState.canConnect:
				currentState = TrailerConnectorState.none;
				break;
				
			case TrailerConnectorState.canDisconnect:
				currentState = TrailerConnectorState.connected;
				break;
				
			case TrailerConnectorState.connected:			
				break;
			}
		}
	}

	/// <summary>
	/// Hides the child named Tooltip on the given object and logs an error if there is no such
	/// child. ShowTooltipState below does the same with SetActive(true).
	/// </summary>
	void HideTooltipState(GameObject childConnectedObj)
	{
		string tooltipNameChild = "Tooltip";
	
		if (childConnectedObj.transform.Find(tooltipNameChild) != null)
		{
			GameObject obj = childConnectedObj.transform.Find(tooltipNameChild).gameObject;
			obj.SetActive(false);
		}
		else
		{
			Debug.LogError("Trailer connector tooltip GO not find! for name=" + transform.name +" cant find child=" + tooltipNameChild);
		}
	}

	void ShowTooltipState(GameObject childConnectedObj)
	{
		string tooltipNameChild = "Tooltip";
	
		if (childConnectedObj.transform.Find(tooltipNameChild) != null)
		{
			GameObject obj = childConnectedObj.transform.Find(tooltipNameChild).gameObject;
			obj.SetActive(true);
		}
		else
		{
			Debug.LogError("Trailer connector tooltip GO not find! for name=" + transform.name +" cant find child=" + tooltipNameChild);
		}
	}

	/// <summary>
	/// Only records the trailer and does not change the state.
	/// </summary>
	void SetTrailerObj(GameObject trailerObj)
	{
		rootObjOfTrailer = trailerObj;
	}

	/// <summary>
	/// Works on rootObjOfTrailer. It aligns the trailer's pivot_point with this connector, then
	/// parents the trailer under the car's root so the trailer moves rigidly with the car.
	/// </summary>
	void ConnectObjectsSimple(GameObject collidedObject)
	{
		//perparing
		GameObject pivotPoint = null;
		
		if (rootObjOfTrailer.transform.Find("pivot_point"))
		{
			pivotPoint = rootObjOfTrailer.transform.Find("pivot_point").gameObject;
		
			// The pivot becomes the trailer's parent for a moment, so moving and rotating the
			// pivot carries the trailer with it.
			pivotPoint.transform.parent = null;
			rootObjOfTrailer.transform.parent = pivotPoint.transform;
		
			// The pivot takes the connector's x, y and rotation but keeps its own z.
			pivotPoint.transform.position = new Vector3(transform.position.x,
			                                            transform.position.y,
			                                            pivotPoint.transform.position.z);
			pivotPoint.transform.rotation = transform.rotation;

			
			// The original hierarchy is restored, with the pivot again a child of the trailer.
			rootObjOfTrailer.transform.parent = null;
			
			pivotPoint.transform.parent = rootObjOfTrailer.transform;
			
			// Two steps bring the pivot's z onto the connector's z. Example: the connector is at z
			// 10 and the pivot sits 3 further in z than the trailer. The first placement puts the
			// pivot at 13, difZed becomes -3, and the second puts the trailer at 7, which leaves
			// the pivot at 10.
			rootObjOfTrailer.transform.localPosition = new Vector3(transform.position.x,
			                                                       rootObjOfTrailer.transform.localPosition.y,
			                                                       transform.position.z);
			float difZed = transform.position.z - pivotPoint.transform.position.z;
	
			rootObjOfTrailer.transform.localPosition = new Vector3(transform.position.x,
			                                                       rootObjOfTrailer.transform.localPosition.y,
			                                                       transform.position.z + difZed);
		}
		else
		{
			Debug.LogError("cant: rootObjOfTrailer.transform.Find(\"pivot_point\") ");
		}
			
			// This runs even when pivot_point is missing, in which case the trailer is attached
			// without alignment.
			rootObjOfTrailer.transform.parent = transform.root;
		
	
		//finish op
		currentState = TrailerConnectorState.connected;
	
		//trailer drive fix
		transform.root.rigidbody.centerOfMass = new Vector3 (0,0,0);
		// Hides the trailer's Tooltip once it is attached.
		HideTooltipState(rootObjOfTrailer);
		// Lets the tutorial re-check completion for the current level after this connect. Each
		// connect and disconnect path makes the same call.
		TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
	}

	void DisconnectObjectsSimple()
	{		
		// Requires canDisconnect, which is reached only by entering TrailerZone while connected.
		if (currentState == TrailerConnectorState.canDisconnect)
		{		
			ShowTooltipState(rootObjOfTrailer);
			
			if (rootObjOfTrailer.transform.Find("colliders/collider_connector"))
			{
				GameObject collider_connector = rootObjOfTrailer.transform.Find("colliders/collider_connector").gameObject;
				// Turns the trailer's connector collider back on; ConnectObjectsHard turns it off.
				collider_connector.SetActive(true);
			}

			// Unparenting leaves the trailer at its current world position.
			rootObjOfTrailer.transform.parent = null;
			
			currentState = TrailerConnectorState.none;

			TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
		}
	}

	/// <summary>
	/// Aligns the pivot the way the simple path does. It then joins the trailer to this object with
	/// a ConfigurableJoint that locks all translation, limits swing about the joint axis and locks
	/// the other rotations.
	/// </summary>
	void ConnectObjectsHard(GameObject collidedObject)
	{
		if (rootObjOfTrailer.transform.Find("colliders/collider_connector"))
		{
			GameObject collider_connector = rootObjOfTrailer.transform.Find("colliders/collider_connector").gameObject;
			// Turned off so the trailer's connector collider stops affecting this connector while
			// the two are joined.
			collider_connector.SetActive(false);
		}
		else
		{
			Debug.LogError("cant find collider_connector");
		}

		//perparing
		Debug.Log("prepare to connect");
		Debug.Log("root obj is=" + rootObjOfTrailer.name);
		
		GameObject pivotPoint = null;
		
		if (rootObjOfTrailer.transform.Find("pivot_point"))
		{
			pivotPoint = rootObjOfTrailer.transform.Find("pivot_point").gameObject;
			
			pivotPoint.transform.parent = null;
			rootObjOfTrailer.transform.parent = pivotPoint.transform;
			
			pivotPoint.transform.position = new Vector3(transform.position.x,
			                                            transform.position.y, 
			                                            pivotPoint.transform.position.z);
			pivotPoint.transform.rotation = transform.rotation;
						
			rootObjOfTrailer.transform.parent = null;
			
			pivotPoint.transform.parent = rootObjOfTrailer.transform;
		}
		else
		{
			Debug.LogError("cant: rootObjOfTrailer.transform.Find(\"pivot_point\") ");
		}
		
		//connect
		rootObjOfTrailer.rigidbody.isKinematic = false;
		
		joint = gameObject.AddComponent<ConfigurableJoint>();
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Locked;
		joint.zMotion = ConfigurableJointMotion.Locked;
		
		joint.angularXMotion = ConfigurableJointMotion.Limited;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;

		
		// Without a pivot_point, the anchor keeps its default value.
		if (pivotPoint)
		{
			joint.anchor = pivotPoint.transform.localPosition;
		}

		SoftJointLimit limit = new SoftJointLimit();
		
		joint.connectedBody = rootObjOfTrailer.GetComponent<Rigidbody>();
		// With the axis set to y, the limited angular X motion is a swing about the vertical.
		joint.axis = new Vector3(0,1,0);
		
		// The swing range runs from -40 to 40 degrees.
		limit.limit = -40.0f;
		joint.lowAngularXLimit = limit;
		
		limit = new SoftJointLimit();
		limit.limit = 40.0f;
		joint.highAngularXLimit = limit;
		
		// With these break values set, the joint stays intact except under very large forces.
		joint.breakForce = 50000000.0f;
		joint.breakTorque = 50000000.0f;
		
		rigidbody.isKinematic = true;
		rigidbody.mass = 1;
		
		// This distance is the baseline for FixTrailer's closeness check.
		distanceOnConnect = Vector3.Distance(rootObjOfTrailer.transform.position, transform.root.transform.position);
		currentState = TrailerConnectorState.connected; 

		Debug.Log("state changed to connected:" + currentState);
		HideTooltipState(rootObjOfTrailer);
		
		TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
	}

	void DisConnectObjectsHard()
	{
		// Requires both canDisconnect and an existing joint, so a trailer attached by parenting is
		// not released here.
		if (currentState == TrailerConnectorState.canDisconnect && joint != null)
		{
			//live again
			ShowTooltipState(rootObjOfTrailer);
			
			// After the joint is removed, the trailer is frozen instead of being left to physics.
			rootObjOfTrailer.rigidbody.isKinematic = true;
			
			if (rootObjOfTrailer.transform.Find("colliders/collider_connector"))
			{
				GameObject collider_connector = rootObjOfTrailer.transform.Find("colliders/collider_connector").gameObject;
				collider_connector.SetActive(true);
			}
			
			// The joint is cleared so a second call finds no joint and does nothing.
			Destroy (joint);
			joint = null;
			
			currentState = TrailerConnectorState.none;

			Debug.Log("current state changed to none:" + currentState);
			TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
		}
	}

	/// <summary>
	/// Sets the trailer directly and attaches it without checking the zone or the state.
	/// </summary>
	public void ConnectForTutor(GameObject trailer)
	{
		SetTrailerObj(trailer);
	
		ConnectObjectsSimple(rootObjOfTrailer);
	}

	/// <summary>
	/// Connects in any state as long as a trailer has been recorded. Leaving the trigger does not
	/// clear that record.
	/// </summary>
	public void Connect()
	{
		if (rootObjOfTrailer != null)
		{
			ConnectObjectsSimple(rootObjOfTrailer);
		}
	}

	/// <summary>
	/// Takes effect only in canDisconnect.
	/// </summary>
	public void Disconnect()
	{
		DisconnectObjectsSimple();
	}
}
