/*
 * Holds the car's cargo count. Entering a loading point's trigger takes as many cargoes as there
 * is free space for, and entering an unloading point hands them over. The Cargo object is shown
 * while any cargo is loaded.
 */
using UnityEngine;

public class CarCargoContainer : MonoBehaviour 
{
	public static CarCargoContainer Instance;

	public GameObject Cargo;

	public int MaxCargos = 1;

	private int LoadedCargoes;

	void Awake()
	{
		Instance = this;
	}

	void Start() 
	{
		UpdateView ();
	}

	public bool isLoaded
	{
		get { return LoadedCargoes > 0; }
	}

	public void Loadcargo(CarLoadingPoint point)
	{		
		// This is the free space. With MaxCargos 1 and one cargo loaded, count is 0 and nothing is
		// requested.
		int count = MaxCargos - LoadedCargoes;
		
		if (count == 0)
		{
			return;
		}

		LoadedCargoes += point.GetCargo(count);

		UpdateView ();
	}

	public void Unloadcargo(CarUnloadingPoint point)
	{
		if (LoadedCargoes == 0)
		{
			return;
		}

		Debug.Log("Unload");
		// RecieveCargo returns the cargoes that did not fit, and that number becomes the new load.
		LoadedCargoes = point.RecieveCargo (LoadedCargoes);

		UpdateView();
	}

	void OnTriggerEnter(Collider other)
	{
		// Loads at a loading point and unloads at an unloading point, found on the entered object.
		if (other.GetComponent<CarLoadingPoint>())
		{
			Loadcargo (other.GetComponent<CarLoadingPoint>());
		}

		if (other.GetComponent<CarUnloadingPoint>())
		{
			Unloadcargo (other.GetComponent<CarUnloadingPoint>());
		}
	}

	void UpdateView ()
	{
		if (Cargo != null) 
		{
			Cargo.SetActive( LoadedCargoes != 0);
		}
	}
}
