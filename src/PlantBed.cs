using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Stage and plant data for one bed; the stage name is compared with tool names and used in prefab
/// paths.
/// </summary>
public class PlantBed 
{
	/// <summary>
	/// Stores the plant name given by the constructor, which callers use to build model paths.
	/// </summary>
	private string name; //имя грядки
	private bool isLastState = false;
	//хранит список ссылок на модели текущего состояния грядки.
	private List<GameObject> modelsGameObjectsOfPlant = new List<GameObject>();

	/// <summary>
	/// Names must match the tool object names and the "_state_n" prefab suffixes, because matching
	/// is by string.
	/// </summary>
	public enum CurrentState //состояния
	{
		state_0,
		state_1,
		state_2,
		state_3,
		state_4
	}

	public CurrentState currentStateOfBed; //текущее состояние грядки
	
	/// <summary>
	/// конструктор, хранящий изначальное состояние и имя грядки.
	/// </summary>
	/// <param name="namePlant">имя грядки</param>
	public PlantBed(string namePlant)
	{
		currentStateOfBed = CurrentState.state_0;
		name = namePlant;
	}
	
	/// <summary>
	/// добавляет ссылки на инстанцированные модели для последующего их удаления.
	/// </summary>
	/// <param name="plant">The plant.</param>
	public void AddModel(GameObject plant)
	{
		modelsGameObjectsOfPlant.Add (plant);
	}
	
	/// <summary>
	/// свойства для получения значения имени грядки.
	/// </summary>
	public string Name
	{
		get{ return name;}
		set{ name = value; }
	}

	public bool IsLastState
	{
		get{ return isLastState; }
	}

	/// <summary>
	///  возвращает текущее состояние.
	///  </summary>
	/// <returns>The current state.</returns>
	public string GetCurrentState()
	{
		return currentStateOfBed.ToString ();
	}
	
	/// <summary>
	///  устанавливает следующее состояние грядки.
	/// </summary>
	public void SetNextState()
	{
		// No bound check: a step past state_4 gives a value with no enum name, and ToString then
		// returns its number.
		currentStateOfBed = currentStateOfBed + 1;
		CheckLastState ();
	}

	void CheckLastState()
	{
		// The last value is state_4, so isLastState turns true once the bed reaches it.
		var maxStates = System.Enum.GetValues(typeof(CurrentState)).Cast<CurrentState>().Last().ToString();
		if( currentStateOfBed.ToString() == maxStates)
		{
			isLastState = true;
		}
	}


	/// <summary>
	/// Resets the state of the object.
	/// сбрасывает состояние на начальное
	/// </summary>
	public void ResetState()
	{
		currentStateOfBed = CurrentState.state_0;
		isLastState = false;
	}
}
