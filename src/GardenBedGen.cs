using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Builds the plant beds of a level from the preset bed lists, swaps plant models when a tool
/// matches a bed's stage, and counts progress toward the end of the level.
/// </summary>
public class GardenBedGen : MonoBehaviour 
{
	public static GardenBedGen instance;

	public bool allBedsFinished = false;

	//количество растений на горшке по горизонтали и вертикали, константы
	private const int ONE_BED_HORIZONTAL_COUNT_OF_PLANTS = 3;
	private const int ONE_BED_VERTICAL_COUNT_OF_PLANTS = 3;
	//шаг смещения следующего растения относительно предыдущего на горшке, константы
	private const float HORIZONTAL_STEP_OF_NEXT_PLANT = 2.0f; 
	private const float VERTICAL_STEP_OF_NEXT_PLANT = 2.0f;
	//хранит грядки по их имени
	private Dictionary<string, PlantBed> bedsDictionary = new Dictionary<string, PlantBed>();
	//хранит настройку растений на уровне.о
	//формируется в методе LevelsSetup
	private List<List<int>> levelsSettings = new List<List<int>>();
	//список названий растений
	//формируется в методах уровней с помощью вызова  SetNamesOfPlantForInstanciateFromResources
	private List<string> namesOfPlants = new List<string>();
	//хранит одну настройку уровня
	private List<int> oneLevelSetting;
	//хранит колчество законченных грядок из всех. 
	//нужно для проверки на конец игры
	private int finishBedCount = 0;
	private int finishBedCountOneState = 0;
	public bool isFirstState;
	public bool isSecondState;
	public bool isThirdState;
	public bool isFourState;
	private GameObject bedsRoot;
	//путь хранит префаб для грунта на клетке
	string pathBedGround = "ground_patch";
	//путь хранит префаб для подъема грунта
	string pathLevelUp = "LevelUp"; 

	public bool AllBedsFinished {get{ return allBedsFinished;}}

	/// <summary>
	/// Prepare values for level.
	/// формирует настройки уровней 
	/// вызывает SetNamesOfPlantForInstanciateFromResources, 
	/// вызывает OneLevelSetup для каждого уровня
	/// </summary>
	private void LevelsSetup()
	{
		//corn key 0
		//master, do not touch
		List<string> cornList = new List<string>();
		// The plant names must be filled before any level loads, because InstanciateOneBed picks
		// from this list.
		Debug.Log("aading corn");
		cornList.Add("Corn");

		SetNamesOfPlantForInstanciateFromResources(cornList);

		// Each array lists the bed numbers used by one level; the list index is the level number,
		// so the first entry is level 0, and a number n stands for the child named "gardenBed_n"
		// under the Beds object.
		int[] numOfBeds = new int[] { 1, 2, 3, 4, 5};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		// Several following layouts repeat the same numbers; each repeat is still its own level,
		// and removing one shifts the index of every later level.
		numOfBeds = new int[] { 15, 16};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 15, 17, 27, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 15, 17, 27, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 15, 17, 27, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 15, 17, 27, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 15, 17, 27, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 15, 17, 27, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 15, 21, 17, 23};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 8, 20, 11, 23};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		
		numOfBeds = new int[] { 7, 19, 12, 24};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
	
		numOfBeds = new int[] { 9, 10, 27, 28};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 8, 11, 26, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 6, 31, 36};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 8, 15, 22, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 31, 32, 33, 34, 35, 36};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 31, 32, 33, 4, 5, 6};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 8, 14, 20, 26, 11, 17, 23, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 8, 14, 20, 11, 17, 23};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 7, 14, 9, 16, 11, 18};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 13, 25, 15, 27, 18, 30};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 13, 14, 15, 16, 17, 18};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 14, 26, 21, 16, 28, 33};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 7, 13, 24, 30, 36};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 3, 5, 20, 22, 24};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 14, 20, 15, 21, 16, 22, 17, 23};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 30, 25, 20, 15, 31, 26, 27, 28};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 31, 26, 21, 16, 32, 27, 28, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 6, 7, 12, 25, 31, 30, 36};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 8, 15, 22, 29, 36, 16, 21};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 7, 25, 9, 27, 33, 34, 12, 30};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 6, 24, 8, 26, 32, 33, 11, 29};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		// Bed 37 must exist as a child of Beds, otherwise Find returns null in InstanciateOneBed.
		numOfBeds = new int[] { 2, 9, 16, 23, 30, 37, 17, 22};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 32, 27, 22, 17, 33, 28, 29, 30};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 30, 25, 20, 15, 31, 26, 27, 28};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 14, 20, 15, 21, 16, 22, 17, 23, 3, 4};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 30, 25, 20, 15, 31, 26, 27, 28, 1, 2};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 31, 26, 21, 16, 32, 27, 28, 29, 2, 3};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 6, 7, 12, 25, 31, 30, 36, 3, 4};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 8, 15, 22, 29, 36, 16, 21, 5, 6};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 7, 25, 9, 27, 33, 34, 12, 30, 8, 10};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 6, 24, 8, 26, 32, 33, 11, 29, 1, 2};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 2, 9, 16, 23, 30, 37, 17, 22, 3, 4};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 32, 27, 22, 17, 33, 28, 29, 30, 5, 6};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 30, 25, 20, 15, 31, 26, 27, 28, 7, 8};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 7, 8 , 9, 10, 11, 12, 19, 20, 21, 22, 23, 24, 31, 32, 33};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 7, 13, 3, 9, 15, 5, 11, 17, 19, 20, 21, 28, 29, 30};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 8, 15, 22, 29, 36, 6, 11, 16, 21, 26, 31, 3, 4, 33, 34};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 2, 9, 16, 23, 30, 37, 7, 12, 17, 22, 27, 32, 4, 5, 34};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 1, 2, 3, 15, 16, 17, 28, 29, 30, 19, 25, 31, 4, 5, 6};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 2, 3, 4, 16, 17, 18, 29, 30, 31, 20, 26, 32, 5, 6, 7};
		levelsSettings.Add(OneLevelSetup(numOfBeds));

		numOfBeds = new int[] { 8, 9, 10, 11, 14, 15, 16, 17, 20, 21, 22, 23, 26, 27};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 31, 3, 33, 5, 35, 13, 20, 15, 22, 17, 24, 4, 34};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 2, 32, 4, 34, 6, 36, 14, 21, 16, 23, 18, 25, 5, 35};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 6, 31, 36, 15, 16, 21, 22};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
		
		numOfBeds = new int[] { 1, 8, 15, 22, 29, 36, 6, 11, 16, 21, 26, 31, 3, 4, 33, 34 , 13, 19, 18, 24};
		levelsSettings.Add(OneLevelSetup(numOfBeds));
	}

	/// <summary>
	/// Ons the collide.
	/// </summary>
	/// <param name="myName">My name.</param>
	/// <param name="withNameOfTool">With name of tool.</param>
	public void WasCollide(string myName, string withNameOfTool)
	{
		CheckState (myName, withNameOfTool);
	}

	void Awake ()
	{
		// The static instance is set in Awake, so trigger listeners can reach it once play begins.
		instance = this;
		// Beds are hidden and the levels built in Awake, so both exist before Start loads a level.
		bedsRoot = GameObject.Find ("Beds");
		HideBedCubes ();
		LevelsSetup ();


	}

	/// <summary>
	/// Gets the count of beds.
	/// </summary>
	/// <returns>The count of beds.</returns>
	public int GetCountOfBeds()
	{
		return bedsDictionary.Count;
	}

	/// <summary>
	/// Gets the count of beds in current state.
	/// </summary>
	/// <returns>The count of beds in current state.</returns>
	public int GetCountOfFinishOneStateBed()
	{
		return finishBedCountOneState;
	}

	/// <summary>
	/// проверяет на совпадение текущего состояния грядки с состоянием инструмента
	/// если состояния совпадают, меняем состояние на следующее
	/// если состояния не совпадают, грядка не меняет состояние
	/// </summary>
	/// <param name="nameBed">имя грядки.</param>
	/// <param name="nameTool">имя инструмента.</param>
	private void CheckState(string nameBed, string nameTool)
	{
		// Only a registered bed whose stage name equals the tool's object name moves on; any other
		// contact is ignored.
		if (bedsDictionary.ContainsKey(nameBed) &&  GetCurrentStateOfBed(nameBed) == nameTool)
		{
			SetNextStateToBed(nameBed);
			CheckFinishAllBeds();
		}
		else 
		{

		}
	}

	/// <summary>
	/// получить текущее состояние грядки
	/// </summary>
	/// <returns>текущее состояние.</returns>
	/// <param name="bedName">имя грядки.</param>
	private string GetCurrentStateOfBed(string bedName)
	{
		return bedsDictionary[bedName].GetCurrentState();
	}

	/// <summary>
	/// устанавливает грядке следующее состояние
	/// </summary>
	/// <param name="bedName">имя грядки.</param>
	private void SetNextStateToBed(string bedName)
	{
		bedsDictionary[bedName].SetNextState ();
		// The new models must be built after the stage has advanced, because the model name is
		// taken from that stage.
		ReinstanceNewStateBed (bedName);
	}

	/// <summary>
	/// хранит список названий растений
	/// используется для рандомной установки растений
	/// </summary>
	/// <param name="nameList">Name list.</param>
	public void SetNamesOfPlantForInstanciateFromResources(List<string> nameList)
	{
		namesOfPlants.AddRange(nameList);
	}

	/// <summary>
	/// Instanciates all plants in beds.
	/// устанавливает все растения на грядках
	/// вызывает InstanciateOneBed для каждой грядки
	/// </summary>
	/// <param name="levelNumber">Level number.</param>
	private void InstanciateAllPlantsInBeds(int levelNumber)
	{
		// levelNumber indexes levelsSettings directly, so it must range from 0 to the count of
		// layouts minus one.
		foreach (int x in levelsSettings[levelNumber])
		{
			InstanciateOneBed("gardenBed_"+x);
		}
	}

	/// <summary>
	/// обновляет грядку на новое состояние, вызывает InstanciateOneBed.
	/// </summary>
	/// <param name="bedName">имя грядки.</param>
	private void ReinstanceNewStateBed(string bedName)
	{
		InstanciateOneBed (bedName);
	}

	/// <summary>
	/// уничтожает всех детей переданного объекта.
	/// </summary>
	/// <param name="root">объект для уничтожения.</param>
	private void DestroyChilds(GameObject root)
	{
		// Destroy takes effect at the end of the frame, so the old children still exist while the
		// new ones are added.
		foreach (Transform child in root.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// инициализирует одну грядку на уровне.
	/// </summary>
	/// <param name="nameOfBed">имя грядки.</param>
	private void InstanciateOneBed(string nameOfBed)
	{
		//получает объект по имени
		GameObject bedGameObject = bedsRoot.transform.Find (nameOfBed).gameObject;
		//удаляет его дочерние элементы
		DestroyChilds (bedGameObject);

		//сохраняем локально имя и текущую позицию объекта.
		string name = bedGameObject.transform.name;
		Vector3 currentPlantBedPosition = bedGameObject.transform.position;	

		//создает горшки
		GameObject plantsGround = (GameObject)Instantiate (Resources.Load (pathBedGround));
		plantsGround.transform.position = currentPlantBedPosition;
		plantsGround.transform.parent = bedGameObject.transform;
		//создает грядки
		string state = "state_0";
		string nameOfNewPlant;
		// Random.Range with int bounds excludes the upper bound, so the pick always falls inside
		// the list; an empty list would fail at indexing below.
		int chosenNumberOfPlant = Random.Range(0, namesOfPlants.Count);

		// A known bed is being advanced: it keeps its plant and the stage counters rise; an
		// unknown bed is being created for the first time at state_0.
		if (bedsDictionary.ContainsKey(name))
		{
			state = bedsDictionary[name].GetCurrentState ();
			nameOfNewPlant = bedsDictionary[name].Name;

			//create level-up effect
			GameObject LevelUpObject = (GameObject)Instantiate (Resources.Load (pathLevelUp));
			LevelUpObject.transform.position = currentPlantBedPosition;
			LevelUpObject.transform.parent = bedGameObject.transform;

			if (bedsDictionary[name].IsLastState)
			{
				// Counted once per bed, on the rebuild that follows the step into the last stage.
				finishBedCount++;
			}
			// Counts each bed's steps only up to the slowest bed's stage; with 4 beds it reaches 4
			// once every bed has finished one round, 8 after two.
			finishBedCountOneState = bedsDictionary.Count * bedsDictionary.Values.Min(bed => (int)bed.currentStateOfBed);

			CheckFinishAllBedsToCurrentState();
		}
		else
		{
			nameOfNewPlant = namesOfPlants[chosenNumberOfPlant];
			bedsDictionary.Add(name, new PlantBed(nameOfNewPlant));
		}

		string visualizerPath = "stateVisuals/AnimatedStateVisualizer_"+state;
		GameObject visualizerPrefab = Resources.Load(visualizerPath) as GameObject;

		if(visualizerPrefab == null)
		{
			Debug.LogError("PREFAB FUCCKED UP !!!!! path="+visualizerPath);
			// Returning here skips the plant models, but the counters and the ground patch above
			// are already updated.
			return;
		}

		GameObject posVisualizer = (GameObject)Instantiate(visualizerPrefab);
		posVisualizer.transform.position = bedGameObject.transform.position;
		posVisualizer.transform.parent = bedGameObject.transform;

		Vector3 currentPosition = currentPlantBedPosition;
		// The grid starts 2 units back on x and z, so with 3 rows and 3 columns at a step of 2 it
		// covers -2 to +2 around the bed centre.
		currentPosition = new Vector3 (currentPosition.x - VERTICAL_STEP_OF_NEXT_PLANT, currentPosition.y, currentPosition.z - HORIZONTAL_STEP_OF_NEXT_PLANT);

		for (int i = 0; i < ONE_BED_HORIZONTAL_COUNT_OF_PLANTS; i++)
		{
			//шаг вертикального расположения следующего растения
			float verticalStep = i * VERTICAL_STEP_OF_NEXT_PLANT;
			// Each row also places one extra model at its row start, on top of the three column
			// models below.
			GameObject plantModel = (GameObject)Instantiate (Resources.Load ("Plants/"+nameOfNewPlant + "_" + state));
			plantModel.transform.position = new Vector3(currentPosition.x + verticalStep, currentPosition.y, currentPosition.z);
			plantModel.transform.rotation = plantModel.transform.rotation*Quaternion.Euler(Random.Range(-10, 10), 0, 0);
			//добавляем растения в виде дочерних элементов грядке, в дальнейшее пригодится для удобного удаление всех детей при смене состояния
			plantModel.transform.parent = bedGameObject.transform;

			bedsDictionary[nameOfBed].AddModel (plantModel);

			for (int j = 0; j < ONE_BED_VERTICAL_COUNT_OF_PLANTS; j++)
			{
				//шаг горизонтального расположения следующего растения
				float horizontalStep = j * HORIZONTAL_STEP_OF_NEXT_PLANT;
				// The three column models load from the lowercase "plants/" path while the row
				// model above uses "Plants/".
				GameObject plantModelSub = (GameObject)Instantiate (Resources.Load ("plants/"+nameOfNewPlant + "_" + state));
				plantModelSub.transform.position = new Vector3(currentPosition.x + verticalStep, currentPosition.y, currentPosition.z + horizontalStep);

				Vector3 randRotation = new Vector3(Random.Range(-5.0f, 5.0f), Random.Range(0f, 180f), Random.Range(-5.0f, 5.0f));
				// Each sub model's turn is applied on top of its row model's tilted rotation.
				plantModelSub.transform.rotation = plantModel.transform.rotation*Quaternion.Euler(randRotation);

				//добавляем растения в виде дочерних элементов грядке, в дальнейшее пригодится для удобного удаление всед детей при смене состояния
				plantModelSub.transform.parent = bedGameObject.transform;

				bedsDictionary[nameOfBed].AddModel (plantModelSub);
			}
		}
	}

	/// <summary>
	/// хранит список настроек для уровня
	/// </summary>
	/// <returns>The level setup.</returns>
	/// <param name="numOfBed">орнамент расположения грядок.</param>
	private List<int> OneLevelSetup(int[] numOfBed)
	{
		List<int> currentLevel = new List<int> ();
		currentLevel.AddRange (numOfBed);
		return currentLevel;
	}

	/// <summary>
	/// инициализирует уровень по его номеру, юзает конечно массив, заполнянный LevelsSetup, но лучше это унести)
	/// </summary>
	/// <param name="levelNumber">Level number.</param>
	public void LoadLevel(int levelNumber)
	{
		// Beds must be registered in the dictionary first; RefreshUnUsableBeds hides every child
		// not found there.
		InstanciateAllPlantsInBeds (levelNumber);
		RefreshUnUsableBeds ();
	}

	/// <summary>
	/// Проверяет все ли грядки окончили, если окончили заполняем флаг ALLBedsFinished
	/// </summary>
	public void CheckFinishAllBeds()
	{
		// Also true when the dictionary is empty, since both counts are then zero.
		if (finishBedCount == bedsDictionary.Count)
		{
			allBedsFinished = true;
		}
	}	
	
	public void CheckFinishAllBedsToCurrentState()
	{
		// The four checks test multiples of the bed count: with 3 beds the flags set at 3, 6, 9
		// and 12, once every bed has finished that round.
		if (finishBedCountOneState == bedsDictionary.Count)
		{
			isFirstState = true;
			TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
		}
		if (finishBedCountOneState == bedsDictionary.Count*2)
		{
			isSecondState = true;
			TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
		}
		if (finishBedCountOneState == bedsDictionary.Count*3)
		{
			isThirdState = true;
			TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
		}
		if (finishBedCountOneState == bedsDictionary.Count*4)
		{
			isFourState = true;
			TutorialChecker.instance.CheckTutorialFinish(LevelManager.instance.currentLevel.levelNumber);
		}
	}

	/// <summary>
	/// Назначие функции - спарятать все лишние клетки.
	/// если грядка не используется, прячем клетку.
	/// </summary>
	private void RefreshUnUsableBeds()
	{
		foreach (Transform child in bedsRoot.transform)
		{
			// Beds of the current level are kept; every other cell is deactivated.
			if (bedsDictionary.ContainsKey(child.name))
			{
				continue;
			}
			else
			{
				child.gameObject.active = false;
			}
		}
	}

	/// <summary>
	/// прячет все клетки
	/// </summary>
	private void HideBedCubes()
	{
		// Only the renderers are hidden, so the colliders under Beds stay active.
		MeshRenderer[] renders = bedsRoot.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer r in renders)
		{
			r.enabled = false;
		}
		// This object must have a MeshRenderer, otherwise GetComponent returns null and this line
		// throws.
		transform.GetComponent<MeshRenderer>().enabled = false;
	}

	void Start () 
	{
		allBedsFinished = false;

		//initialize level
		if (LevelManager.instance)
		{
			// levelNumber is used as the list index, so level numbering here starts from 0.
			LoadLevel (LevelManager.instance.currentLevel.levelNumber);
		}
		else
		{
			Debug.LogError(" if (LevelManager.instance) == FALSE");
		}
	}

	void Update () 
	{
	}
}
