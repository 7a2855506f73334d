/// <summary>
/// One level as the level selection shows it: its number, best stars and lock.
/// </summary>
public class LevelData
{
	public int levelNumber;
	public int starsCount;
	public bool isLoked;

	public LevelData(int levelNumber, int starsCount, bool isLoked)
	{
		this.levelNumber = levelNumber;
		this.starsCount = starsCount;
		this.isLoked = isLoked;
	}
}
