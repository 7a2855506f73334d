/// <summary>
/// Raised by LevelController with the seconds left in the level.
/// </summary>
public delegate void UpdateTimer(int secondsLeft);
