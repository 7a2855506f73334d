/*
 * An unloading point that accepts cargo up to MaxCargoesCount, shows its cargo object once it
 * holds any, and reports Full at capacity.
 */
using UnityEngine;

public class CarUnloadingPoint : MonoBehaviour 
{
	public static CarUnloadingPoint instance;

	public GameObject cargo;

	public int cargosCount;

	public int MaxCargoesCount = 1;

	void Awake()
	{
		instance = this;
	}

	void Start ()
	{
		UpdateView ();
	}

	public int RecieveCargo(int count)
	{
		// Example: capacity 1, holding 0, offered 3. There is 1 free space, so 1 is accepted and 2
		// are returned.
		int emptyCargoSpacesCount = MaxCargoesCount - cargosCount;

		if (emptyCargoSpacesCount >= count) 
		{
			cargosCount += count;
			count = 0;
		} 
		else
		{
			cargosCount +=   emptyCargoSpacesCount;
			count -= emptyCargoSpacesCount;
		}

		UpdateView ();

		return count;
	}

	void UpdateView ()
	{
		cargo.SetActive (cargosCount != 0);
	}

	public bool Full
	{
		get { return cargosCount == MaxCargoesCount; }
	}
	
}
