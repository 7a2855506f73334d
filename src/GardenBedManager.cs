/*
 * Keeps a list of garden beds that are not finished. Each bed registers when it is created and is
 * removed when it reports ready, so IsAllGardenBedsReady is true once the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class GardenBedManager 
{
	List<GardenbedMechanics> gardenbeds;
	public GardenBedManager()
	{
		gardenbeds = new List<GardenbedMechanics>();
	}

	public void RegisterGardenBed(GardenbedMechanics gb)
	{
		gardenbeds.Add(gb);
	}

	public void GardenBedReady(GardenbedMechanics gb)
	{
		if(gardenbeds.Contains(gb))
		{
			gardenbeds.Remove(gb);
		}
	}

	public bool IsAllGardenBedsReady
	{
		get{ return gardenbeds.Count == 0;}
	}
}
