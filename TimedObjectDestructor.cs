/*
 * Destroys its own object timeOut seconds after Awake and can first detach its children so they
 * survive.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1f;

	public bool detachChildren;

	public new virtual void Awake()
	{
		Invoke("DestroyNow", timeOut);
	}

	public new virtual void DestroyNow()
	{
		if (detachChildren)
		{
			// Detached children move to the scene root.
			base.transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	public new virtual void Main()
	{
	}
}
