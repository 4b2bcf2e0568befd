using UnityEngine;

// On the map prefab: the ground's bounds on x and z.
[System.Serializable]
public class MapInfo : MonoBehaviour
{
	[System.NonSerialized]
	public static MapInfo self;
	public Vector3 MapBound_LeftBottom;
	public Vector3 MapBound_RightTop;

	public virtual void Awake() { self = this; }

	// pos pulled inside the bounds, margin away from their edges
	public virtual Vector3 CorrectPosInMap(Vector3 pos, float margin)
	{
		// Only x and z are clamped, and y passes through unchanged. With bounds 0..100 and margin
		// 5, x = 120 becomes 95.
		pos.x = Mathf.Clamp(pos.x, MapBound_LeftBottom.x + margin, MapBound_RightTop.x - margin);
		pos.z = Mathf.Clamp(pos.z, MapBound_LeftBottom.z + margin, MapBound_RightTop.z - margin);
		return pos;
	}
	public virtual Vector3 Get_RandomPos()
	{
		// y is always 0. The margin used by CorrectPosInMap is not applied here.
		return new Vector3(Random.Range(MapBound_LeftBottom.x, MapBound_RightTop.x), 0f, Random.Range(MapBound_LeftBottom.z, MapBound_RightTop.z));
	}
	// the bounds are a rectangle: the right edge is the same at every z
	public virtual float Get_RightBoundX(float z) { return MapBound_RightTop.x; }
}
