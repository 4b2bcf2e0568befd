/*
 * Base for movers that yield one Vector2 per frame: v2_now holds the current value, and EndCall
 * passes v2_now and key to every registered callback in the order they were added. Subclasses
 * override Update, Reset and GoEnd.
 */
using UnityEngine;

[System.Serializable]
public class BaseGUIMove : IMove
{
	protected bool enabled;
	protected Vector2 v2_now;
	protected System.Collections.Generic.List<System.Action<Vector2, int>> list_EndCall = new System.Collections.Generic.List<System.Action<Vector2, int>>();
	protected int key;

	public virtual void Reset (){
	}

	public virtual Vector2 Update (){
		return v2_now;
	}

	public virtual Vector2 Get_Now(){
		return v2_now;
	}

	public virtual void Set_Enabled( bool enabled ){
		this.enabled = enabled;
	}

	public virtual bool Get_Enabled(){
		return enabled;
	}

	public virtual void Set_Key( int key ){
		this.key = key;
	}

	public virtual int Get_Key(){
		return key;
	}

	/// <summary>
	/// Callbacks accumulate, so adding the same delegate twice makes it run twice per EndCall.
	/// </summary>
	public virtual void Set_EndCall( System.Action<Vector2, int> fun ){
		list_EndCall.Add(fun);
	}

	public virtual void EndCall(){
		if( list_EndCall.Count > 0 ){
			for( int i = 0 ; i < list_EndCall.Count ; i++ ){
				list_EndCall[i]( v2_now , key );
			}
		}
	}

	public virtual Vector2 GoEnd(){
		return v2_now;
	}
} // class BaseGUIMove
