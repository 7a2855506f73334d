// Small working replacement for the NGUI widgets the game uses (not NGUI's code): sprites, labels,
// a progress bar, a grid and two tweens. Nothing is drawn; each holds what it shows.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIProgressBar : MonoBehaviour
{
	float current;

	/// <summary>From 0 to 1.</summary>
	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Items in a row before the next row starts; 0 keeps one row.</summary>
	public int maxPerLine;

	/// <summary>Lays the active children out in name order, row by row, downwards.</summary>
	public void Reposition()
	{
		var items = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
			if (transform.GetChild(i).gameObject.activeSelf) items.Add(transform.GetChild(i));
		items.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < items.Count; i++)
		{
			int column = maxPerLine > 0 ? i % maxPerLine : i;
			int row = maxPerLine > 0 ? i / maxPerLine : 0;
			items[i].localPosition = new Vector3(column * cellWidth, -row * cellHeight, 0f);
		}
	}
}

/// <summary>Moves a value from 'from' to 'to' over 'duration' seconds of game time once played.</summary>
public abstract class UITweener<T> : MonoBehaviour
{
	public T from;
	public T to;
	public float duration = 1f;
	float elapsed;
	bool playing;

	protected abstract T Lerp(float factor);
	protected abstract void Apply(T value);

	public void ResetToBeginning()
	{
		playing = false;
		elapsed = 0f;
		Apply(from);
	}

	public void PlayForward()
	{
		playing = true;
	}

	void Update()
	{
		if (!playing) return;
		elapsed += Time.deltaTime;
		float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(Lerp(factor));
		playing = factor < 1f;
	}
}

public class TweenPosition : UITweener<Vector3>
{
	protected override Vector3 Lerp(float factor) { return Vector3.Lerp(from, to, factor); }
	protected override void Apply(Vector3 value) { transform.localPosition = value; }
}

public class TweenScale : UITweener<Vector3>
{
	protected override Vector3 Lerp(float factor) { return Vector3.Lerp(from, to, factor); }
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}
