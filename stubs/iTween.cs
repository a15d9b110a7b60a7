// Stand-in for the iTween library (tweening not rebuilt): ScaleTo sets the scale it is given at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>Sets the x and y given on the object's localScale.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 s = target.transform.localScale;
		if (args.ContainsKey ("x")) s.x = Convert.ToSingle (args ["x"]);
		if (args.ContainsKey ("y")) s.y = Convert.ToSingle (args ["y"]);
		target.transform.localScale = s;
	}
}
