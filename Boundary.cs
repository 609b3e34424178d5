/*
 * Serializable pair of 2D points, min and max, both starting at zero.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;

	public Vector2 max = Vector2.zero;
}
