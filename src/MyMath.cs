using UnityEngine;

[System.Serializable]
public class MyMath
{
	/// <summary>
	/// Returns the lowercase hex of the MD5 of the UTF-8 bytes, always 32 characters.
	/// </summary>
	public static string MD5(string text)
	{
		byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(text));
		return System.Convert.ToHexString(hash).ToLowerInvariant();
	}
	// the point at t (0-1) on the Bezier curve through cp[0], controlled by cp[1], to cp[2]
	public static Vector3 PointOnCubic2(Vector3[] cp, float t)
	{
		float u = 1f - t;
		// These are the quadratic Bernstein weights. At t 0.5 the points weigh 0.25, 0.5 and 0.25.
		return cp[0] * (u * u) + cp[1] * (2f * u * t) + cp[2] * (t * t);
	}
}
