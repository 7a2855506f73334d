using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one level of the game scene: starts the HUD and the tutorial, counts the time down and
/// ends the level once, in victory or game over.
/// </summary>
public class LevelController : MonoBehaviour
{
	public static LevelController Instance;

	/// <summary>
	/// Fired with the seconds left, at the start and then every second of game time.
	/// </summary>
	public static event UpdateTimer updateTimer;

	public int secondsForLevel = 300;

	GardenBedManager gardenBedManager;
	bool isLevelEnded;

	public GardenBedManager GardenBedManager
	{
		get { return gardenBedManager; }
	}

	void Awake()
	{
		Instance = this;
		gardenBedManager = new GardenBedManager();
	}

	void Start()
	{
		// Level 0 is only the field behind the menus.
		if (LevelManager.instance.currentLevel.levelNumber <= 0)
		{
			return;
		}

		GUIModule.instance.HideLoadingGUI();
		GUIModule.instance.ShowGameplayGUI();

		TutorialChecker.instance.SetCar(CollisionDetector.instance.gameObject);
		TutorialChecker.instance.StartTutorial();

		CollisionDetector.instance.carCrashed += OnCarCrashed;
		CollisionDetector.instance.carStoppedInZone += OnCarStoppedInZone;

		StartCoroutine(CountDown());
	}

	IEnumerator CountDown()
	{
		// Game time, so a paused game stops the count.
		for (int secondsLeft = secondsForLevel; !isLevelEnded; secondsLeft--)
		{
			if (updateTimer != null)
			{
				updateTimer(secondsLeft);
			}

			if (secondsLeft <= 0)
			{
				LevelFailed();
				yield break;
			}

			yield return new WaitForSeconds(1f);
		}
	}

	void OnCarCrashed()
	{
		LevelFailed();
	}

	void OnCarStoppedInZone()
	{
		if (GardenBedGen.instance.AllBedsFinished && gardenBedManager.IsAllGardenBedsReady)
		{
			LevelComplete();
		}
	}

	/// <summary>
	/// Called by TutorialChecker once a tutorial level's goal is reached.
	/// </summary>
	public void OnTutorialFinish()
	{
		LevelComplete();
	}

	void LevelComplete()
	{
		if (isLevelEnded)
		{
			return;
		}
		isLevelEnded = true;

		LevelManager.instance.SaveStars();
		GUIModule.instance.HideGameplayGUI();

		if (LevelManager.instance.HaveNextLevel())
		{
			GUIModule.instance.ShowVictoryGUI();
		}
		else
		{
			GUIModule.instance.ShowGameWinGUI();
		}
	}

	void LevelFailed()
	{
		if (isLevelEnded)
		{
			return;
		}
		isLevelEnded = true;

		GUIModule.instance.HideGameplayGUI();
		GUIModule.instance.ShowGameoverGUI();
	}
}
