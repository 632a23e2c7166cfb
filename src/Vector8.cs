using System;

/// <summary>
/// Eight floats: the corner values of a ship on the grid (x1..x4, y1..y4).
/// </summary>
[Serializable]
public struct Vector8 {
	public float x1;
	public float x2;
	public float x3;
	public float x4;
	public float y1;
	public float y2;
	public float y3;
	public float y4;

	public Vector8(float x1, float x2, float x3, float x4, float y1, float y2, float y3, float y4) {
		this.x1 = x1;
		this.x2 = x2;
		this.x3 = x3;
		this.x4 = x4;
		this.y1 = y1;
		this.y2 = y2;
		this.y3 = y3;
		this.y4 = y4;
	}
}
