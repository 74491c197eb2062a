// The start: does Unity's part. Builds the scenes, loads "splash", turns each line of standard input
// into key presses, frames or a button click, and prints one status line after it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

var keys = new Dictionary<string, KeyCode> {
	["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow,
	["down"] = KeyCode.DownArrow, ["space"] = KeyCode.Space, ["escape"] = KeyCode.Escape,
};
Scenes.Add ();
Application.LoadLevel ("splash");
string line;
while (!Application.quit && (line = Console.ReadLine ()) != null) {
	line = line.Trim ();
	int n = 1;
	if (keys.TryGetValue (line.TrimStart ('-'), out var k))
		(line[0] == '-' ? Input.up : Input.down).Add (k);
	else if (int.TryParse (line, out var f))
		n = f;
	else if (line != "")
		foreach (var b in Engine.Live<MonoBehaviour> ())
			b.GetType ().GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)?.Invoke (b, null);
	for (int i = 0; i < n && !Application.quit; i++)
		Engine.Frame ();
	var p = PlayerControl.Instance;
	var boss = BosControl.Instance;
	var s = Application.loadedLevelName;
	if (p != null)
		s += $" | player x {p.transform.position.x:0.00} {p.stt} hp {p._hp} | {ScoreControl.Instance._lb.text} | "
			+ $"{Engine.Live<TimeCountControl> ()[0]._lb.text} | enemies {Engine.Live<EnemyControl> ().Count}";
	if (boss != null)
		s += $" | boss {boss.stt} hp {boss.hp}";
	if (Engine.Live<overControl> ().Count > 0)
		s += " | over panel shown";
	Console.WriteLine (s);
}
