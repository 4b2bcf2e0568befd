// Stand-in for Unity's UnityEngine.Ray: an origin and a normalized direction.
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 rayOrigin, rayDirection;

        public Ray(Vector3 origin, Vector3 direction) { rayOrigin = origin; rayDirection = direction.normalized; }

        public Vector3 origin { get => rayOrigin; set => rayOrigin = value; }
        public Vector3 direction { get => rayDirection; set => rayDirection = value.normalized; }

        public Vector3 GetPoint(float distance) => rayOrigin + rayDirection * distance;

        public override string ToString() => $"Origin: {rayOrigin}, Dir: {rayDirection}";
    }
}
