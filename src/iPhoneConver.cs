/*
 * Static helpers convert points and rects between screen space and the game's layout spaces. Most
 * helpers switch on the static @base first and then on MyDevice.Type: with iPhone3 they return
 * their input unchanged, and with iPhone4 the smaller device types are scaled by a factor of 2.
 * Positions in text space also carry a vertical offset of 320. The plain iPhone4/iPhone3 helpers
 * apply the same arithmetic without any device check.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum EM_HEAPSOUNDTYPE
{
	fright,
	surprise,
	proud,
	max,
}
[System.Serializable]
public enum ConverBase
{
	iPhone3,
	iPhone4,
}
[System.Serializable]
public enum DEVICETYPE
{
	iPhone,
	iPhone4,
	iPhone5,
	iPad,
	Android320x480,
	Android480x800,
}
[System.Serializable]
public class iPhoneConver : MonoBehaviour
{
	[NonSerialized]
	public static int  GM2ScreenHeight; 
	[NonSerialized]
	public static int GM2ScreenWidth;
	[NonSerialized]
	public static float ScreenWidthScale;
	[NonSerialized]
	public static float ScreenHeightScale; 
	[NonSerialized]
	public static ConverBase @base = ConverBase.iPhone4;
	/// <summary>
	/// Depends only on the device: on iPhone or Android320x480 a point such as (160,240) becomes
	/// (320,480), and every other type passes through unchanged.
	/// </summary>
	public static Vector2 ConverScreenPos (  Vector2  pos  )
	{
	    switch (MyDevice.Type) 
	    {
	        case (DEVICETYPE.iPhone):
	        case (DEVICETYPE.Android320x480):
	            pos *=2;break;
            case (DEVICETYPE.iPhone4):
            case (DEVICETYPE.iPad):
            case (DEVICETYPE.Android480x800):
                break;
		}
		return pos;
	}
	/// <summary>
	/// On the small devices the point is halved before the y shift, so (200,100) becomes (100,370).
	/// </summary>
	public static Vector2 CGM2TextPos (  Vector2  pos  )
	{
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone || MyDevice.Type == DEVICETYPE.Android320x480)
			{
				pos *= 0.5f;
				pos.y += 320;
			}
				break; 
		}
		return pos;
	}
	public static float ScreenY_To_Gm2TextY (  float  y  )
	{
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone || MyDevice.Type == DEVICETYPE.Android320x480)
				y += 320;
			break; 
		}
		return y;
	}
	/// <summary>
	/// Undoes CGM2TextPos by subtracting first and doubling second: (100,370) goes to (100,50) and
	/// then to (200,100).
	/// </summary>
	public static Vector2 UCGM2TextPos (  Vector2  pos  )
	{
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone || MyDevice.Type == DEVICETYPE.Android320x480)
			{
				pos.y -= 320;
				pos *= 2;
			}
			break; 
		}
		return pos;
	}
	public static Vector2 CVector2 (  Vector2  vector  )
	{
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone || MyDevice.Type == DEVICETYPE.Android320x480)
				vector  /=  2;
			break; 
		}
		return vector;
	}
	/// <summary>
	/// Flips y against Screen.height before scaling. With a height of 480, (10,100) becomes
	/// (10,380) and then (20,760) on the small devices.
	/// </summary>
	public static Vector2 ScreenPosToGm2Pos (  Vector2  sPos  )
	{
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			sPos.y = Screen.height - sPos.y;
			if (MyDevice.Type == DEVICETYPE.iPhone || MyDevice.Type == DEVICETYPE.Android320x480)
				sPos *= 2;
			break; 
		}
		return sPos;
	}
	/// <summary>
	/// Only DEVICETYPE.iPhone triggers the halving here; unlike the point helpers, Android320x480
	/// passes through unchanged.
	/// </summary>
	public static Rect CNormalRect (  Rect  rect  )
	{
		Rect result = rect; 
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone)
				result =new Rect(rect.x*0.5f,rect.y*0.5f,rect.width*0.5f,rect.height*0.5f);
			break; 
		}
		return result;
	}
	/// <summary>
	/// Shifts y before halving, so y 100 becomes 210, whereas CGM2TextPos halves first.
	/// </summary>
	public static Rect CGM2Rect (  Rect  rect  )
	{
		Rect result = rect; 
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone)
				result =new Rect(rect.x /2,(rect.y+320) /2,rect.width /2,rect.height /2);
			break; 
		}
		return result;
	}
	/// <summary>
	/// Rewrites the given array in place and returns the same array.
	/// </summary>
	public static Rect[] CGM2RectArray (  Rect[]  rect_array  )
	{
		switch (@base)
		{
		case (ConverBase.iPhone3):{break;} 
		case (ConverBase.iPhone4):
			if (MyDevice.Type == DEVICETYPE.iPhone)
				{
					for (int i = 0; i < rect_array.Length; i++)
						rect_array[i] = CGM2Rect(rect_array[i]);
				}
				break; 
		}
		return rect_array;
	}
	public static Vector2 iPhone4Pos_To_iPhone3Pos (  Vector2  iPhone4Pos  )
	{
		return iPhone4Pos /2;
	}
	/// <summary>
	/// Gives the same result as CGM2TextPos on a small device, without checking the device:
	/// (200,100) becomes (100,370).
	/// </summary>
	public static Vector2 iPhone4GM2TextPos_To_iPhone3GM2TextPos (  Vector2  iPhone4Pos  )
	{
		iPhone4Pos.x =iPhone4Pos.x /2;
		iPhone4Pos.y =iPhone4Pos.y /2+320;
		return iPhone4Pos;
	}
	public static Vector2 iPhone3Pos_To_iPhone4Pos (  Vector2  iPhone3Pos  )
	{
		return iPhone3Pos *2;
	}
	public static Rect iPhone4Rect_To_iPhone3Rect (  Rect  iPhone4Rect  )
	{
		return new Rect(iPhone4Rect.x /2,(iPhone4Rect.y+320) /2,iPhone4Rect.width /2,iPhone4Rect.height /2);
	}
	/// <summary>
	/// Doubles all four fields and applies no vertical offset.
	/// </summary>
	public static Rect iPhone3Rect_To_iPhone4Rect (  Rect  iPhone3Rect  )
	{
		return new Rect(iPhone3Rect.x *2,iPhone3Rect.y *2,iPhone3Rect.width *2,iPhone3Rect.height *2);
	}
	/// <summary>
	/// Rewrites the UnityScript array in place, casting each element to Rect.
	/// </summary>
	public static UnityScript.Lang.Array iPhone4RectArray_To_iPhone3RectArray (  UnityScript.Lang.Array  iPhone4RectArray  )
	{
		for (int i = 0; i < iPhone4RectArray.length; i++)
			iPhone4RectArray[i] = iPhone4Rect_To_iPhone3Rect((Rect)iPhone4RectArray[i]);
		return iPhone4RectArray;
	}
	public static UnityScript.Lang.Array iPhone3RectArray_To_iPhone4RectArray (  UnityScript.Lang.Array  iPhone3RectArray  )
	{
		for (int i = 0; i < iPhone3RectArray.length; i++)
			iPhone3RectArray[i] = iPhone3Rect_To_iPhone4Rect((Rect)iPhone3RectArray[i]);
		return iPhone3RectArray;
	}
	/// <summary>
	/// Halves all four fields with no vertical offset, unlike iPhone4Rect_To_iPhone3Rect.
	/// </summary>
	public static Rect iPhone4TextViewRect_To_iPhone3 (  Rect  ViewRect  )
	{
		return new Rect (ViewRect.x /2,ViewRect.y /2,ViewRect.width /2,ViewRect.height /2);
	}
    /// <summary>
    /// Scales each axis by its own static factor; both factors stay at 0 until something assigns
    /// them.
    /// </summary>
    public static Vector2 NewVector2(Vector2 src)
    {
        src.x *= ScreenWidthScale;
        src.y *= ScreenHeightScale;
        return src;
	}
}
