using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Knows the levels and the one being played, loads the game scene for it and keeps each level's
/// best stars. Lives with the GUI across scene loads.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static LevelManager instance;

	/// <summary>
	/// Level 0 is the field behind the menus; 1 to LAST_LEVEL are played.
	/// </summary>
	public const int LAST_LEVEL = 55;

	public LevelData currentLevel;

	string gameSceneName = "Game";

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);
		currentLevel = new LevelData(0, 0, false);
	}

	/// <summary>
	/// Makes the level current and loads the game scene, which builds that level's beds.
	/// </summary>
	public void LoadLevel(int levelNumber)
	{
		currentLevel = GetAllLevels()[levelNumber];
		Application.LoadLevel(gameSceneName);
	}

	public void ReloadLevel()
	{
		LoadLevel(currentLevel.levelNumber);
	}

	/// <summary>
	/// A level above 1 stays locked until the level before it has stars.
	/// </summary>
	public List<LevelData> GetAllLevels()
	{
		List<LevelData> levels = new List<LevelData>();
		for (int i = 0; i <= LAST_LEVEL; i++)
		{
			bool locked = i > 1 && GetStars(i - 1) == 0;
			levels.Add(new LevelData(i, GetStars(i), locked));
		}
		return levels;
	}

	public bool HaveNextLevel()
	{
		return currentLevel.levelNumber < LAST_LEVEL;
	}

	/// <summary>
	/// Stars from the car's health at the end of the level: above 66 gives 3, above 33 gives 2,
	/// else 1.
	/// </summary>
	public int CalculateStars()
	{
		float health = CollisionDetector.instance.carHealth;

		if (health > 66)
		{
			return 3;
		}
		if (health > 33)
		{
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// Keeps the current level's stars when they beat its best, which also unlocks the next level.
	/// </summary>
	public void SaveStars()
	{
		int stars = CalculateStars();

		if (stars > GetStars(currentLevel.levelNumber))
		{
			PlayerPrefs.SetInt(StarsKey(currentLevel.levelNumber), stars);
			PlayerPrefs.Save();
		}
	}

	int GetStars(int levelNumber)
	{
		return PlayerPrefs.GetInt(StarsKey(levelNumber), 0);
	}

	string StarsKey(int levelNumber)
	{
		return "level_" + levelNumber + "_stars";
	}
}
