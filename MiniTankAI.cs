/*
 * Swings this object's yaw toward a scene object named Fighter each frame and fires bullets in
 * bursts. Update calls BulletFire every frame once the pause time has passed, and BulletFire
 * limits shots to one per second through nextFire. After every fifteenth shot it resets the count
 * and sets a pause time.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MiniTankAI : MonoBehaviour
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
		// Searched by name every frame, and skipped while no object named Fighter exists.
		GameObject fighter = GameObject.Find("Fighter");
		if (fighter != null)
		{
			Vector3 position = fighter.transform.position;
			// The look direction runs from the Fighter to this object, and the factor of 2 times
			// deltaTime eases the turn a fraction of the way each frame.
			Vector3 eulerAngles = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(base.transform.position - position), 2f * Time.deltaTime).eulerAngles;
			eulerAngles.x = 0f;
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
		if (Time.time <= nextFire)
		{
			return;
		}
		isMachineFire = true;
		Transform newBullet = UnityEngine.Object.Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
		// Local (0, 100.2, 100) is turned into world space, so the bullet moves up and forward
		// relative to this object.
		newBullet.rigidbody.velocity = base.transform.TransformDirection(new Vector3(0f, bulletSpeed + 100f, 100f));
		// Stops a new bullet from colliding with its own shooter.
		Physics.IgnoreCollision(newBullet.collider, base.collider, true);
		UnityEngine.Object.Destroy(newBullet.gameObject, 2.5f);
		nextFire = Time.time + fireRate;
		countBullets++;
		if (countBullets > 14)
		{
			countBullets = 0;
			// Truncated to whole seconds, so a burst ending at time 20.4 pauses firing until 21,
			// while nextFire already blocks shots until 21.4.
			stopMiniTankFireing = (int)(1f + Time.time);
			isMachineFire = false;
		}
	}

	public new virtual void Main()
	{
	}
}
