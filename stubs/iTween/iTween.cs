// Stand-in for iTween, not iTween itself: MoveTo and PunchScale played on the engine
// stand-in's game clock.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum LoopType { none, loop, pingPong }

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// A missing key reads as 0 here, so a tween with no "time" jumps straight to its end, whereas
	/// iTween's own default time is one second.
	/// </summary>
	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Engine.Run(target, Move(target.transform, (Vector3)args["position"], Number(args, "time")), false);
	}

	/// <summary>After "time", sends "oncomplete" to the target; a loop repeats and never completes.</summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
		bool loop = Equals(args["looptype"], LoopType.loop);
		var amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		Engine.Run(target, Punch(target, amount, Number(args, "time"), loop, args["oncomplete"] as string), loop);
	}

	static IEnumerator Move(Transform moved, Vector3 to, float time)
	{
		Vector3 from = moved.position;
		for (float t = Engine.deltaTime; t < time; t += Engine.deltaTime)
		{
			moved.position = from + (to - from) * (t / time);
			yield return null;
		}
		moved.position = to;
	}

	static IEnumerator Punch(GameObject target, Vector3 amount, float time, bool loop, string oncomplete)
	{
		Vector3 scale = target.transform.localScale;
		do
		{
			for (float t = 0; t < time; t += Engine.deltaTime)
			{
				target.transform.localScale = scale + amount * (float)(Math.Sin(t / time * 2 * Math.PI) * (1 - t / time));
				yield return null;
			}
			target.transform.localScale = scale;
		} while (loop);
		if (oncomplete != null) target.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
	}
}
