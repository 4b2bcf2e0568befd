using System.Collections.Generic;

// 0..n-1 in a shuffled order, shuffled again when all are drawn
[System.Serializable]
public class MyRandomList
{
	private List<int> list = new List<int>();
	private int index;

	public virtual void Init(int n)
	{
		list.Clear();
		for (int i = 0; i < n; i++) list.Add(i);
		// Setting index to n makes the first GetNext shuffle before drawing. Init(0) leaves
		// nothing to draw, so GetNext throws.
		index = n;
	}
	public virtual int GetNext()
	{
		if (index >= list.Count)
		{
			// Fisher–Yates: each slot swaps with one at or below it, so every order is equally
			// likely.
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				int tmp = list[i]; list[i] = list[j]; list[j] = tmp;
			}
			index = 0;
		}
		return list[index++];
	}
}

// a random index of 0..count-1 not given since all were last given
[System.Serializable]
public class MyRandomIndex
{
	private List<int> left = new List<int>();
	private int count;

	public virtual void Init(int count)
	{
		this.count = count;
		left.Clear();
	}
	public virtual int Exclude()
	{
		// Refills only when empty. With count 0 nothing is added and left[0] throws.
		if (left.Count == 0)
			for (int i = 0; i < count; i++) left.Add(i);
		int k = UnityEngine.Random.Range(0, left.Count);
		int index = left[k];
		left.RemoveAt(k);
		return index;
	}
}
