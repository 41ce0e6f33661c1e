/*
 * Declares a small hit record holding an index, distance and name, plus enums naming screen
 * alignments and touch regions such as aim, shoot and zoom.
 */
using UnityEngine;

internal struct casthit
{
	public int index;

	public float distance;

	public string name;
}

public enum Alignment
{
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

public enum TouchPosition
{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight,
	Aim,
	none,
	shoot,
	zoom
}
