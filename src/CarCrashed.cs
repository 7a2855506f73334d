/// <summary>
/// Raised by CollisionDetector when a hit leaves the car's health below zero.
/// </summary>
public delegate void CarCrashed();
