// The example scene: it does the engine's part (makes the objects, adds the components, sets
// their fields as the inspector would, runs frames) and prints what each job does.
using System;
using UnityEngine;

public static class Program
{
	static GameObject Placed(string name, float x, float y, float z)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}

	/// <summary>
	/// True while an active object of that name is in the scene. Find skips inactive objects, so a
	/// hidden object also reads as gone.
	/// </summary>
	static bool Left(string name) => GameObject.Find(name) != null;

	public static void Main()
	{
		Transform slideIn = Placed("slide in", -1f, 0f, 0f).transform;
		slideIn.gameObject.AddComponent<MoveSample>();
		Transform slideTo = Placed("slide to", 1f, 1f, 0f).transform;
		slideTo.gameObject.AddComponent<MoveSample1>();
		GameObject menu = new GameObject("menu");
		// Starts inactive, so Find skips it and Engine.Step sends it no messages until something
		// activates it.
		menu.SetActive(false);
		Transform slideUp = new GameObject("slide up").transform;
		slideUp.gameObject.AddComponent<MoveSample2>().menuobj = menu;

		Placed("Fighter", 0f, 0f, 10f);
		// This is the template the tanks copy. Its clones are named "bullet(Clone)" and keep the
		// Bullet tag, which is why the printed bullet count subtracts one for the template.
		GameObject bullet = new GameObject("bullet") { tag = "Bullet" };
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		bullet.AddComponent<MIniTanksBulletCollision>();
		GameObject tank = new GameObject("tank");
		tank.AddComponent<Collider>();
		MiniTankAI ai = tank.AddComponent<MiniTankAI>();
		ai.bullet = bullet.transform;
		ai.bulletPosition = tank.transform;
		GameObject upturned = Placed("upturned tank", 5f, 0f, 0f);
		upturned.AddComponent<Collider>();
		MiniTankAI1 ai1 = upturned.AddComponent<MiniTankAI1>();
		ai1.bullet = bullet.transform;
		ai1.bulletPosition = upturned.transform;

		new GameObject("timed").AddComponent<TimedObjectDestructor>();
		new GameObject("its child").transform.parent = GameObject.Find("timed").transform;
		new GameObject("detaching").AddComponent<TimedObjectDestructor>().detachChildren = true;
		new GameObject("detached child").transform.parent = GameObject.Find("detaching").transform;

		GameObject player = new GameObject("player") { tag = "Player" };
		GameObject wall = new GameObject("wall");
		GameObject turret = new GameObject("turret");
		GameObject target = Placed("target", 10f, 0f, 0f);

		// 150 frames of 0.02 s run the scene for 3 s of game time.
		for (int frame = 1; frame <= 150; frame++)
		{
			// At frame 76, before its Step, Time.time is 1.50. Find returns the first fired bullet
			// in scene order, and that bullet gets one Player hit and one plain hit.
			if (frame == 76)
			{
				// Two hits, delivered as the physics engine would.
				MIniTanksBulletCollision shot = GameObject.Find("bullet(Clone)").GetComponent<MIniTanksBulletCollision>();
				shot.OnCollisionEnter(new Collision { gameObject = player });
				shot.OnCollisionEnter(new Collision { gameObject = wall });
			}
			// Added before this frame's Step, so the radar gets whichever of Awake, Start, Update
			// and OnGUI it defines within that Step.
			if (frame == 150)
			{
				// Added on the last frame, so the radar draws once.
				Radar radar = new GameObject("radar").AddComponent<Radar>();
				radar.radarBG = new Texture { name = "radarBG" };
				radar.blip = new Texture { name = "blip" };
				radar.blipChasing = new Texture { name = "blipChasing" };
				radar.centerObject = turret.transform;
				Placed("near zombie", 10f, 0f, 0f).tag = "Zombie";
				Placed("zombie behind", 0f, 0f, -20f).tag = "Zombie";
				Placed("far zombie", 500f, 0f, 0f).tag = "Zombie";
				Placed("camera", 0f, 0f, 30f).tag = "MainCamera";
			}
			Engine.Step(0.02f);
			// Called after Step, so it sees the Time.deltaTime of 0.02 that Step has just set.
			RotatetowardsTarget.rotateTowardPoint(target, turret);
			// Prints at t = 0.50, 1.00, and so on up to 3.00, and also at frame 76, right after
			// the hits.
			if (frame % 25 == 0 || frame == 76)
			{
				Console.WriteLine($"t={Time.time:0.00}  slide in x {slideIn.position.x:0.00}, slide to x {slideTo.position.x:0.00}, slide up y {slideUp.position.y:0.00}, menu active: {menu.activeSelf}");
				Console.WriteLine($"  tank yaw {tank.transform.eulerAngles.y:0}, upturned tank's up y {upturned.transform.TransformDirection(new Vector3(0f, 1f, 0f)).y:0}, bullets in flight {GameObject.FindGameObjectsWithTag("Bullet").Length - 1}, player left: {Left("player")}, wall left: {Left("wall")}, turret heading {turret.transform.eulerAngles.y:0}");
			}
		}
		Console.WriteLine($"left after timeOut: timed {Left("timed")}, its child {Left("its child")}, detaching {Left("detaching")}, detached child {Left("detached child")}");
	}
}
