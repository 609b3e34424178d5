/*
 * Static helper that turns one object's forward axis toward another object's position by a limited
 * angle for each call.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class RotatetowardsTarget : MonoBehaviour
{
	private GameObject target;

	public new virtual void Start()
	{
	}

	public new virtual void Update()
	{
	}

	public static void rotateTowardPoint(GameObject target, GameObject objectPos)
	{
		Vector3 targetDirection = target.transform.position - objectPos.transform.position;
		// At most 2 radians per second, scaled by the frame time, so calling it every frame gives
		// a steady turn rate.
		float step = 2f * Time.deltaTime;
		// A magnitude change of 0 keeps the result at the length of the current forward vector.
		Vector3 newForward = Vector3.RotateTowards(objectPos.transform.forward, targetDirection, step, 0f);
		objectPos.transform.rotation = Quaternion.LookRotation(newForward);
	}

	public new virtual void Main()
	{
	}
}
