/// <summary>
/// Raised by CollisionDetector when the car, with no trailer hitched, stands in a parking zone.
/// </summary>
public delegate void CarStoppedInZone();
