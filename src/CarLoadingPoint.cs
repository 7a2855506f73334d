/*
 * A loading point that hands out cargo down to MinCargoesCount and shows its cargo object while
 * any remain.
 */
using UnityEngine;

public class CarLoadingPoint : MonoBehaviour 
{
	public static CarLoadingPoint instance;

	public GameObject cargo;

	public int cargosCount = 1;

	int MinCargoesCount;
	
	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		UpdateView ();
	}

	public int GetCargo(int count)
	{
		// With 1 in stock and 2 requested, only 1 is handed out and stock drops to
		// MinCargoesCount. That field is never assigned, so it is 0.
		if (cargosCount - count >= MinCargoesCount) 
		{
			cargosCount -= count;
		} 
		else
		{
			count = cargosCount - MinCargoesCount;
			cargosCount = MinCargoesCount;
		}

		UpdateView ();
		
		return count;
	}

	void UpdateView ()
	{
		cargo.SetActive (cargosCount != 0);
	}
}
