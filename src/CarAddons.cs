/*
 * Tracks the car's health and passes trailer connect and disconnect requests to the CarConnector
 * that Awake finds under this object.
 */
using UnityEngine;

public class CarAddons : MonoBehaviour
{	
	CarConnector connector;

	private float velocityToHealth = 0.2f;
	private float carHealth = 100f;

	public float CarHealth
	{
		get { return carHealth; }
	}

	public  CarConnector Connector
	{
		get{ return connector;}
	}

	void Awake()
	{
		connector = GetComponentInChildren<CarConnector>();
	}

	public void ConnectTrailer()
	{
		connector.Connect();
	}

	public void DisconnectTrailer()
	{
		connector.Disconnect();
	}

	public void OnCollision(Vector3 velocity)
	{
		// A relative velocity of 50 removes 50 * 0.2 = 10 health. Nothing clamps the value, so
		// health can drop below zero.
		carHealth -= velocity.magnitude * velocityToHealth;
	}
}
