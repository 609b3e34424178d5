using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static, so the tests stay in this one class, which xunit runs one test at a time.
public class JobTests
{
	HashSet<GameObject> shots = new HashSet<GameObject>();

	public JobTests()
	{
		Engine.Clear();
	}

	static string Frames(int count, float deltaTime)
	{
		StringWriter output = new StringWriter();
		// Output is not restored afterwards; later writes in the test land in this writer until
		// another SetOut.
		Console.SetOut(output);
		for (int i = 0; i < count; i++)
		{
			Engine.Step(deltaTime);
		}
		return output.ToString();
	}

	static GameObject Placed(string name, float x, float y, float z)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}

	/// <summary>
	/// Compares by reference, so a same-named object does not count. An inactive one reads as
	/// absent because Find skips it.
	/// </summary>
	static bool InScene(GameObject gameObject) => GameObject.Find(gameObject.name) == gameObject;

	// A fighter ahead and above, a bullet prefab and a tank with a collider.
	static GameObject TankScene()
	{
		Placed("Fighter", 10f, 5f, 10f);
		new GameObject("bullet") { tag = "Bullet" }.AddComponent<Rigidbody>();
		GameObject tank = new GameObject("tank");
		tank.AddComponent<Collider>();
		return tank;
	}

	static MiniTankAI Tank()
	{
		MiniTankAI ai = TankScene().AddComponent<MiniTankAI>();
		ai.bullet = GameObject.Find("bullet").transform;
		ai.bulletPosition = ai.transform;
		return ai;
	}

	// Counts the fired bullets seen after each frame of a quarter second; each lives 2.5 s.
	int Shots(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Frames(1, 0.25f);
			// The template named "bullet" is left out, and the set keeps a bullet seen over
			// several frames to one entry.
			shots.UnionWith(GameObject.FindGameObjectsWithTag("Bullet").Where(b => b.name != "bullet"));
		}
		return shots.Count;
	}

	[Fact]
	public void MoveSampleSlidesInFromTwo()
	{
		GameObject mover = Placed("mover", -1f, 3f, 4f);
		mover.AddComponent<MoveSample>();
		// Four quarter-second frames reach t = 1.0 with x at 2; five more, to t = 2.25, bring it
		// back to its start.
		Frames(4, 0.25f);
		Assert.Equal(new Vector3(2f, 3f, 4f), mover.transform.position);
		Frames(5, 0.25f);
		Assert.Equal(new Vector3(-1f, 3f, 4f), mover.transform.position);
	}

	[Fact]
	public void MoveSample1SlidesXToAQuarter()
	{
		GameObject mover = Placed("mover", 1f, 3f, 4f);
		mover.AddComponent<MoveSample1>();
		Frames(3, 0.25f);
		Assert.Equal(1f, mover.transform.position.x);
		Frames(5, 0.25f);
		Assert.Equal(new Vector3(0.25f, 3f, 4f), mover.transform.position);
	}

	[Fact]
	public void MoveSample2SlidesInThenShowsTheMenuAfterNineTenths()
	{
		GameObject menu = new GameObject("menu");
		menu.SetActive(false);
		GameObject mover = Placed("mover", 1f, 3f, 4f);
		mover.AddComponent<MoveSample2>().menuobj = menu;
		Frames(1, 0.25f);
		Assert.Equal(0.45f, mover.transform.position.y);
		Frames(3, 0.25f);
		// Off at t = 1.0 and on by t = 1.5: a 0.9 s timer set in the first Step, at t = 0.25,
		// would fall due at 1.15, between the two checks.
		Assert.False(menu.activeSelf);
		Frames(2, 0.25f);
		Assert.True(menu.activeSelf);
		Assert.Equal(3f, mover.transform.position.y);
	}

	[Fact]
	public void TankTurnsLevelAwayFromTheFighterAndFires()
	{
		MiniTankAI ai = Tank();
		ai.bulletPosition = Placed("muzzle", 0f, 1f, 2f).transform;
		Assert.Equal(1, Shots(1));
		GameObject shot = shots.Single();
		Assert.Equal(new Vector3(0f, 1f, 2f), shot.transform.position);
		Assert.Equal(ai.transform.TransformDirection(new Vector3(0f, 100.2f, 100f)), shot.GetComponent<Rigidbody>().velocity);
		Frames(10, 0.25f);
		Vector3 angles = ai.transform.eulerAngles;
		// The Fighter at (10, 5, 10) bears atan2(10, 10) = 45° from the tank at the origin, so a
		// yaw of 225° faces straight away, with pitch and roll at zero.
		Assert.Equal((0f, 225f, 0f), (angles.x, MathF.Round(angles.y), angles.z));
		// The shot fired in the frame ending at t = 0.25 lives 2.5 s, so it goes in the timer pass
		// at t = 2.75, the last frame run here.
		Assert.False(InScene(shot));
	}

	[Fact]
	public void UpturnedTankHoldsPitchAtHalfATurnAndFires()
	{
		MiniTankAI1 ai = TankScene().AddComponent<MiniTankAI1>();
		ai.bullet = GameObject.Find("bullet").transform;
		ai.bulletPosition = ai.transform;
		Assert.Equal(1, Shots(1));
		Assert.Equal(-1f, ai.transform.TransformDirection(new Vector3(0f, 1f, 0f)).y, 4);
	}

	[Fact]
	public void TankFiresOncePerFireRateAndPausesAfterFifteenShots()
	{
		Tank();
		Assert.Equal(4, Shots(16));
		Engine.Clear();
		shots.Clear();
		// With no fire rate the pause shows: the 15th shot, at 3.75 s, holds fire until past 4 s.
		typeof(MiniTankAI).GetField("fireRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Tank(), 0f);
		Assert.Equal(15, Shots(16));
		Assert.Equal(16, Shots(1));
	}

	[Fact]
	public void BulletDestroysAPlayerAndStaysButDiesOnAnythingElse()
	{
		GameObject bullet = new GameObject("bullet");
		MIniTanksBulletCollision hit = bullet.AddComponent<MIniTanksBulletCollision>();
		GameObject player = new GameObject("player") { tag = "Player" };
		GameObject wall = new GameObject("wall");
		hit.OnCollisionEnter(new Collision { gameObject = player });
		Frames(1, 0.1f);
		Assert.False(InScene(player));
		Assert.True(InScene(bullet));
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		hit.OnCollisionEnter(new Collision { gameObject = wall });
		Frames(1, 0.1f);
		Assert.True(InScene(wall));
		Assert.False(InScene(bullet));
		Assert.StartsWith("minitank bullet is hitting:    Untagged", output.ToString());
	}

	static Radar RadarScene()
	{
		Radar radar = new GameObject("radar").AddComponent<Radar>();
		radar.radarBG = new Texture { name = "radarBG" };
		radar.blip = new Texture { name = "blip" };
		radar.blipChasing = new Texture { name = "blipChasing" };
		radar.centerObject = new GameObject("center").transform;
		return radar;
	}

	[Fact]
	public void RadarDrawsTheMapAndTheBlipsInRange()
	{
		RadarScene();
		Placed("zombie", 0f, 0f, 10f).tag = "Zombie";
		Placed("far zombie", 0f, 0f, 300f).tag = "Zombie";
		Placed("camera", 10f, 0f, 0f).tag = "MainCamera";
		// With the stub's 1000 by 600 screen, the 150-unit map sits 8.3 from the left and 600 −
		// 150 − 8.3 = 441.7 from the top. Only two blips follow it for the three placed objects.
		Assert.Equal("draw radarBG at (8.3, 441.7) size 150x150\ndraw blip at (83.3, 513.7) size 6x6\ndraw blipChasing at (86.3, 516.7) size 6x6\n", Frames(1, 0.1f));
	}

	[Fact]
	public void RadarWithNoEnemiesDrawsTheBackgroundAloneAtTheCustomCentre()
	{
		Radar radar = RadarScene();
		radar.radarLocation = radarLocationValues.custom;
		radar.mapCenterCustom = new Vector2(500f, 300f);
		Assert.Equal("draw radarBG at (425, 225) size 150x150\n", Frames(1, 0.1f));
	}

	[Fact]
	public void RotateTowardPointTurnsAtMostTwoRadiansASecond()
	{
		GameObject turret = new GameObject("turret");
		GameObject target = Placed("target", 10f, 0f, 0f);
		Frames(1, 0.1f);
		RotatetowardsTarget.rotateTowardPoint(target, turret);
		// One Frame set Time.deltaTime to 0.1, so the first turn is 2 rad/s × 0.1 s = 0.2 rad,
		// about 11.46°.
		Assert.Equal(0.2f * 180f / MathF.PI, turret.transform.eulerAngles.y, 3);
		for (int i = 0; i < 10; i++)
		{
			RotatetowardsTarget.rotateTowardPoint(target, turret);
		}
		// The target at (10, 0, 0) bears 90°, or 1.571 rad. Eleven turns of 0.2 rad would pass it,
		// so the heading stops there.
		Assert.Equal(90f, turret.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TimedObjectDestructorDestroysWithChildrenUnlessDetached()
	{
		GameObject timed = new GameObject("timed");
		timed.AddComponent<TimedObjectDestructor>();
		GameObject child = new GameObject("child");
		child.transform.parent = timed.transform;
		GameObject detaching = new GameObject("detaching");
		detaching.AddComponent<TimedObjectDestructor>().detachChildren = true;
		GameObject detached = new GameObject("detached");
		detached.transform.parent = detaching.transform;
		Frames(4, 0.25f);
		// Four frames reach t = 1.0 with all three present. The fifth, at t = 1.25, removes timed
		// (its child goes too, through Remove's recursion) and detaching, while the detached child
		// stays.
		Assert.True(InScene(timed) && InScene(child) && InScene(detaching));
		Frames(1, 0.25f);
		Assert.False(InScene(timed) || InScene(child) || InScene(detaching));
		Assert.True(InScene(detached));
	}
}
