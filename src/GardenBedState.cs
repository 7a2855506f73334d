/// <summary>
/// Stages of a GardenbedView bed; changing is the two second phase between two stages.
/// </summary>
public enum GardenBedState
{
	need_digup,
	need_seed,
	need_water,
	need_harwest,
	finished,
	changing
}
