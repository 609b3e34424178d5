/*
 * When this object collides with something tagged Player, the other object is destroyed; any other
 * collision destroys this object instead.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MIniTanksBulletCollision : MonoBehaviour
{
	public new virtual void OnCollisionEnter(Collision other)
	{
		print("minitank bullet is hitting:    " + other.gameObject.tag);
		// Tag comparison is exact and case-sensitive.
		if (other.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else
		{
			print("enemy");
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public new virtual void Main()
	{
	}
}
