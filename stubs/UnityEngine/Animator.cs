// Stand-in for Unity's Animator. The animation assets are missing, so the start gives each animator
// its clips: the methods its animation events call at given times; the last event ends the clip.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, (float t, string m)[]> clips = new Dictionary<string, (float, string)[]> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		string first, state;
		float time;
		int plays;
		public void Clip (string name, params (float t, string m)[] events) {
			first ??= name;
			clips[name] = events;
		}
		public void Play (string s) => Play (s, 0, 0);
		public void Play (string s, int layer, float normalizedTime) {
			state = s;
			var e = clips[s];
			time = normalizedTime * (e.Length > 0 ? e[^1].t : 1);
			plays++;
		}
		public void SetFloat (string k, float v) => floats[k] = v;
		public float GetFloat (string k) => floats[k];
		// Advances the clip on scaled time and sends its due events; a clip played by an event ends the old one's.
		internal void Tick () {
			if (state == null)
				Play (first);
			float from = time;
			int p = plays;
			time += Time.smoothDeltaTime;
			foreach (var e in clips[state])
				if (e.t > from && e.t <= time && p == plays)
					Engine.Send (gameObject, e.m);
		}
	}
}
