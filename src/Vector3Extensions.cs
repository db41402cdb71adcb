using UnityEngine;

/// <summary>
/// Compares positions in the 2D plane, dropping z.
/// </summary>
public static class Vector3Extensions
{
	/// <summary>
	/// Converts a Vector3 to a Vector2 and subtracts it.
	/// </summary>
	/// <returns>
	/// The subtract.
	/// </returns>
	/// <param name='vec1'>
	/// Vec1.
	/// </param>
	/// <param name='vec2'>
	/// Vec2.
	/// </param>
	public static Vector2 Vector2Subtract(this Vector3 vec1, Vector3 vec2)
	{
		return new Vector2(vec1.x-vec2.x, vec1.y-vec2.y);
	}
}
