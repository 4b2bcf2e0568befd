// Stand-in for Unity's small enums: TextAnchor, TextAlignment, Space.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum TextAlignment { Left }

    public enum Space { World }
}
