/*
 * Picks distinct group indices from 0 to total-1 and tries not to repeat the previous pick.
 * list_Remain holds indices not yet drawn in the current cycle, and list_now holds the latest
 * result. Choose draws from list_Remain and refills it through Init when it runs dry.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class C_GROUPCHOOSE
{
	public List<int> list_Remain;		//current total
	public List<int> list_now;			//current Result
	
	public C_GROUPCHOOSE()
	{
		list_Remain = new List<int>();
		list_now = new List<int>();
	}
	
	/// <summary>
	/// Appends 0..total-1 without clearing first, then removes each excluded value once.
	/// </summary>
	public virtual void Init(int total, List<int> list_exclude)
	{
		//all
		for(int i=0; i<total; ++i)
			list_Remain.Add(i);
		
		//excluded
		if(list_exclude != null)
		{
			// When there are exactly as many exclusions as entries, everything is kept instead of
			// emptying the list; total 3 with exclude {0,1,2} leaves {0,1,2}.
			if(list_Remain.Count == list_exclude.Count)
				return;
			
			
			for(int i=0; i<list_exclude.Count; ++i)
			{
				for(int j=0; j<list_Remain.Count; ++j)
				{
					if(list_Remain[j] == list_exclude[i])
					{
						list_Remain.RemoveAt(j);
						break;
					}
				}
			}//for 
		}//if
	}
	
	public virtual void Choose(int choose, int total)
	{
		if(choose == 0) return;
		// Asking for more than exist returns every index 0..total-1 in order.
		if(choose > total)
		{
			Debug.LogWarning("Group choose warning : Total too less");
			
			list_Remain.Clear();
			Init(total, null);
			
			list_now = new List<int>(list_Remain);
		}
		else
		{
			//exclude old
			List<int> exclude = null;
			if(list_now.Count > 0)
			{
				exclude = new List<int>(list_now);
				list_now.Clear();
			}
		
			//choose
			int count = 0;
			while(true)
			{
				if(list_Remain.Count == 0)
				{
					Init(total, exclude);
					// Indices already picked in this call are dropped from the refill. If that
					// empties it, the refill excludes only this call's picks.
					list_Remain.RemoveAll(list_now.Contains);
					if(list_Remain.Count == 0)
						Init(total, list_now);
				}
				
				int index = UnityEngine.Random.Range(0, list_Remain.Count);
				
				list_now.Add( list_Remain[ index ] );
				list_Remain.RemoveAt( index );
				
				--choose;
				if(choose == 0) break;
				
				// At most 20 draws are made, so asking for more than 20 yields 20.
				if(++count == 20)
				{
					Debug.LogWarning("Group choose warning : choose time too many");
					break;					
				}
			}//while
		}
	}
}
