/*
 * Same burst-firing turret as the Fighter-tracking one with yaw-only turning. The difference is
 * that pitch is held at 180 degrees, which flips the object over. Update turns it toward the
 * object named Fighter and calls BulletFire whenever the pause time has passed. BulletFire allows
 * one shot per second and starts a short pause after each fifteenth shot.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MiniTankAI1 : MonoBehaviour
{
	public Transform bullet;

	public Transform bulletPosition;

	public AudioClip enemyAudio;

	private float nextFire;

	private float fireRate = 1f;

	private float bulletSpeed = 0.2f;

	private int stopMiniTankFireing;

	private int countBullets;

	private bool isMachineFire;

	public new virtual void Update()
	{
		GameObject fighter = GameObject.Find("Fighter");
		if (fighter != null)
		{
			Vector3 position = fighter.transform.position;
			Vector3 eulerAngles = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(base.transform.position - position), 2f * Time.deltaTime).eulerAngles;
			// A pitch of 180 instead of 0 keeps the model upside down while it yaws.
			eulerAngles.x = 180f;
			eulerAngles.z = 0f;
			base.transform.rotation = Quaternion.Euler(eulerAngles);
		}
		if (!(Time.time <= stopMiniTankFireing))
		{
			Invoke("BulletFire", 0f);
		}
	}

	public new virtual void BulletFire()
	{
		// Rate limit: with a fireRate of 1, a shot at time 5.3 blocks further shots until after
		// 6.3.
		if (Time.time <= nextFire)
		{
			return;
		}
		isMachineFire = true;
		Transform newBullet = UnityEngine.Object.Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
		newBullet.rigidbody.velocity = base.transform.TransformDirection(new Vector3(0f, bulletSpeed + 100f, 100f));
		// The bullet is destroyed 2.5 seconds after spawning whether or not it hits anything.
		Physics.IgnoreCollision(newBullet.collider, base.collider, true);
		UnityEngine.Object.Destroy(newBullet.gameObject, 2.5f);
		nextFire = Time.time + fireRate;
		countBullets++;
		// The check is greater than 14, so the pause starts after the fifteenth bullet.
		if (countBullets > 14)
		{
			countBullets = 0;
			stopMiniTankFireing = (int)(1f + Time.time);
			isMachineFire = false;
		}
	}

	public new virtual void Main()
	{
	}
}
