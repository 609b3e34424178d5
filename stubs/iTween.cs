// Stand-in for the iTween add-on: Hash, MoveTo and MoveFrom, each a linear one-second slide.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;

	Vector3 from, to;

	float begin;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args);
		tween.to = target.transform.position;
		tween.from = target.transform.position = Apply(tween.to, args);
		tween.args = null;
	}

	void Update()
	{
		if (Time.time < begin)
		{
			return;
		}
		if (args != null)
		{
			from = transform.position;
			to = Apply(from, args);
			args = null;
		}
		float t = Math.Min(1f, Time.time - begin);
		transform.position = from + (to - from) * t;
		if (t == 1f)
		{
			// Done: the tween idles from now on.
			begin = float.PositiveInfinity;
		}
	}

	static iTween Add(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.begin = Time.time + Read(args, "delay", 0f);
		return tween;
	}

	static Vector3 Apply(Vector3 position, Hashtable args)
	{
		return new Vector3(Read(args, "x", position.x), Read(args, "y", position.y), Read(args, "z", position.z));
	}

	/// <summary>
	/// Only x, y, z and delay are read; keys such as time, speed and easetype, which iTween
	/// honours, are ignored by this stub.
	/// </summary>
	static float Read(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}
}
