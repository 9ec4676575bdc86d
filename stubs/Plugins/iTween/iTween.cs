// Stand-in for the iTween plug-in (with this project's additions isPause and setParentOff): each tween
// is an iTween component on its GameObject, stepped by Time.deltaTime in Update; it sends its callbacks
// by name and removes itself when done. A path is a Catmull-Rom spline through its points, each stretch
// between two points taking the same share of the time. This is a 2D game: LookUpdate, LookTo,
// "looktarget" and "orienttopath" turn the object about z so that its up points at the target.
// Audio, Color, Fade, Punch, Shake and Stab tweens (reached only by the game's dispatch switches) only
// wait their "time" and send their callbacks; DrawPath and DrawLine (gizmos) do nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutExpo
	}

	public enum LoopType
	{
		none,
		loop
	}

	/// <summary>Project addition: while true, every tween holds still.</summary>
	public static bool isPause;

	string kind;
	string method;
	Hashtable args;
	float delay;
	float time;
	float elapsed;
	EaseType ease;
	LoopType loop;
	bool running;
	bool paused;
	bool stopped;
	Vector3[] path;
	Vector3 from;
	Vector3 to;
	bool hasParentOff;
	Vector3 parentOff;

	/// <summary>Project addition, called from the onstart callbacks with the parent's position at the
	/// start. The path's points are world positions taken when the tween was made, that is, points of
	/// the parent's frame as it stood then: from now on they move with the parent, shifted each frame
	/// by how far the parent has gone since this call.</summary>
	public void setParentOff(Vector3 parentPosition)
	{
		parentOff = parentPosition;
		hasParentOff = true;
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", "to", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "move", "by", args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "move", "add", args); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "move", "from", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", "to", args); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "scale", "by", args); }
	public static void ScaleAdd(GameObject target, Hashtable args) { Launch(target, "scale", "add", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", "from", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", "to", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", "by", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotate", "add", args); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, "rotate", "from", args); }
	public static void LookTo(GameObject target, Hashtable args) { Launch(target, "look", "to", args); }
	public static void LookFrom(GameObject target, Hashtable args) { Launch(target, "look", "from", args); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", "to", args); }
	public static void AudioFrom(GameObject target, Hashtable args) { Launch(target, "audio", "from", args); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", "to", args); }
	public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, "color", "from", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", "to", args); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "fade", "from", args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", "position", args); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, "punch", "rotation", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", "scale", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", "position", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shake", "rotation", args); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shake", "scale", args); }
	public static void Stab(GameObject target, Hashtable args) { Launch(target, "stab", "", args); }

	// Sounds and renderers are inert in this build: these have nothing to step.
	public static void AudioUpdate(GameObject target, Hashtable args) { }
	public static void ColorUpdate(GameObject target, Hashtable args) { }
	public static void FadeUpdate(GameObject target, Hashtable args) { }

	// No camera fade object is ever added (CameraFadeAdd is not called), so there is nothing to fade.
	public static void CameraFadeTo(Hashtable args) { Debug.LogWarning("iTween: no camera fade object to fade"); }
	public static void CameraFadeFrom(Hashtable args) { Debug.LogWarning("iTween: no camera fade object to fade"); }

	public static void DrawPath(Vector3[] path, Color color) { }
	public static void DrawLine(Vector3[] line, Color color) { }

	// The *Update forms are called each frame by their callers: one step toward the target, a
	// deltaTime/time share of what is left.
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		if (isPause)
			return;
		args = Keys(args);
		Transform t = target.transform;
		t.position = Vector3.Lerp(t.position, Axes(args, "position", t.position), Step(args, "time"));
	}

	public static void ScaleUpdate(GameObject target, Hashtable args)
	{
		if (isPause)
			return;
		args = Keys(args);
		Transform t = target.transform;
		t.localScale = Vector3.Lerp(t.localScale, Axes(args, "scale", t.localScale), Step(args, "time"));
	}

	public static void RotateUpdate(GameObject target, Hashtable args)
	{
		if (isPause)
			return;
		args = Keys(args);
		Transform t = target.transform;
		Vector3 e = t.eulerAngles;
		Vector3 aim = Axes(args, "rotation", e);
		float s = Step(args, "time");
		t.eulerAngles = new Vector3(Mathf.LerpAngle(e.x, aim.x, s), Mathf.LerpAngle(e.y, aim.y, s), Mathf.LerpAngle(e.z, aim.z, s));
	}

	public static void LookUpdate(GameObject target, Hashtable args)
	{
		if (isPause)
			return;
		args = Keys(args);
		Transform t = target.transform;
		float z = t.eulerAngles.z;
		t.rotation = Quaternion.Euler(0f, 0f, Mathf.LerpAngle(z, Aim(args, t, z), Step(args, args.Contains("looktime") ? "looktime" : "time")));
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Halt();
	}

	/// <summary>Stops the tweens whose type and method start with type ("move" stops MoveTo, MoveBy...).</summary>
	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			if ((tween.kind + tween.method).StartsWith(type, StringComparison.OrdinalIgnoreCase))
				tween.Halt();
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.paused = true;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.paused = false;
	}

	static void Launch(GameObject target, string kind, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.method = method;
		// Read now: callers clear and reuse their table right after the call.
		tween.args = Keys(args);
		Vector3[] points = tween.args["path"] as Vector3[];
		if (points != null)
			tween.args["path"] = points.Clone();
		tween.time = Number(tween.args, "time", 1f);
		tween.delay = Number(tween.args, "delay", 0f);
		tween.ease = tween.args["easetype"] is EaseType ? (EaseType)tween.args["easetype"] : EaseType.easeOutExpo;
		tween.loop = tween.args["looptype"] is LoopType ? (LoopType)tween.args["looptype"] : LoopType.none;
	}

	/// <summary>A copy whose keys match without regard to case ("easeType", "easetype").</summary>
	static Hashtable Keys(Hashtable source)
	{
		Hashtable copy = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in source)
			copy[e.Key] = e.Value;
		return copy;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args[key] != null ? Convert.ToSingle(args[key]) : fallback;
	}

	static float Step(Hashtable args, string timeKey)
	{
		float t = Number(args, timeKey, 1f);
		return t > 0f ? Time.deltaTime / t : 1f;
	}

	/// <summary>The vector under key (a Vector3, or a Transform's position, scale or rotation), then
	/// "x", "y" and "z" each setting one axis.</summary>
	static Vector3 Axes(Hashtable args, string key, Vector3 value)
	{
		object v = args[key];
		Transform t = v as Transform;
		if (v is Vector3)
			value = (Vector3)v;
		else if (t != null)
			value = key == "position" ? t.position : key == "scale" ? t.localScale : t.eulerAngles;
		if (args["x"] != null)
			value.x = Convert.ToSingle(args["x"]);
		if (args["y"] != null)
			value.y = Convert.ToSingle(args["y"]);
		if (args["z"] != null)
			value.z = Convert.ToSingle(args["z"]);
		return value;
	}

	/// <summary>The z angle that points the object's up at "looktarget" (a Vector3 or a Transform).</summary>
	static float Aim(Hashtable args, Transform self, float current)
	{
		object v = args["looktarget"];
		Transform t = v as Transform;
		if (!(v is Vector3) && t == null)
			return current;
		Vector3 d = (t != null ? t.position : (Vector3)v) - self.position;
		return d.x == 0f && d.y == 0f ? current : Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 90f;
	}

	void Halt()
	{
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped || paused || isPause || args == null)
			return;
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0f)
				return;
			TweenBegin();
			if (stopped)
				return;
		}
		elapsed += Time.deltaTime;
		bool end = elapsed >= time - 0.0001f;
		TweenApply(end ? 1f : elapsed / time);
		Callback("onupdate", "onupdatetarget", "onupdateparams");
		if (!end)
			return;
		if (loop == LoopType.loop)
		{
			elapsed = 0f;
			return;
		}
		Halt();
		Callback("oncomplete", "oncompletetarget", "oncompleteparams");
	}

	void TweenBegin()
	{
		running = true;
		Callback("onstart", "onstarttarget", "onstartparams");
		if (stopped)
			return;
		// A tween that starts replaces a running one of the same kind on the object.
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.running && other.kind == kind)
				other.Halt();

		Transform t = transform;
		bool back = method == "from";
		switch (kind)
		{
		case "move":
			from = t.position;
			Vector3[] points = args["path"] as Vector3[];
			if (method == "to" && points != null && points.Length > 0)
			{
				// "movetopath" (true unless given) first leads from where the object is to the path.
				bool lead = (args["movetopath"] == null || (bool)args["movetopath"]) && points[0] != from;
				path = new Vector3[points.Length + (lead ? 1 : 0)];
				path[0] = from;
				Array.Copy(points, 0, path, lead ? 1 : 0, points.Length);
			}
			else if (method == "to" || back)
				to = Axes(args, "position", from);
			else
				to = from + Axes(args, "amount", Vector3.zero);
			break;
		case "scale":
			from = t.localScale;
			if (method == "to" || back)
				to = Axes(args, "scale", from);
			else if (method == "by")
				to = Vector3.Scale(from, Axes(args, "amount", Vector3.one));
			else
				to = from + Axes(args, "amount", Vector3.zero);
			break;
		case "rotate":
		case "look":
			from = t.eulerAngles;
			if (method == "to" || back)
			{
				Vector3 aim = kind == "look" ? new Vector3(from.x, from.y, Aim(args, t, from.z)) : Axes(args, "rotation", from);
				to = new Vector3(from.x + Mathf.DeltaAngle(from.x, aim.x), from.y + Mathf.DeltaAngle(from.y, aim.y), from.z + Mathf.DeltaAngle(from.z, aim.z));
			}
			else
				to = from + Axes(args, "amount", Vector3.zero) * (method == "by" ? 360f : 1f);
			break;
		}
		if (back)
		{
			Vector3 swap = from;
			from = to;
			to = swap;
		}
	}

	void TweenApply(float percent)
	{
		float p = ease == EaseType.linear || percent >= 1f ? percent : 1f - Mathf.Pow(2f, -10f * percent);
		Transform t = transform;
		switch (kind)
		{
		case "move":
			Vector3 pos = Position(p);
			if (hasParentOff && t.parent != null)
				pos += t.parent.position - parentOff;
			t.position = pos;
			if (args["looktarget"] != null)
			{
				// Turns toward it over "looktime", at once when none is given.
				float z = t.eulerAngles.z;
				float lookTime = Number(args, "looktime", 0f);
				t.rotation = Quaternion.Euler(0f, 0f, Mathf.LerpAngle(z, Aim(args, t, z), lookTime > 0f ? Time.deltaTime / lookTime : 1f));
			}
			else if (args["orienttopath"] is bool && (bool)args["orienttopath"])
			{
				Vector3 d = Position(Mathf.Min(p + 0.01f, 1f)) - Position(Mathf.Max(p - 0.01f, 0f));
				if (d.x != 0f || d.y != 0f)
					t.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 90f);
			}
			break;
		case "scale":
			t.localScale = from + (to - from) * p;
			break;
		case "rotate":
		case "look":
			t.eulerAngles = from + (to - from) * p;
			break;
		}
	}

	/// <summary>Where a move stands at p: on the path (Catmull-Rom, the end points mirrored to close
	/// it off) or on the straight line from the start to the target.</summary>
	Vector3 Position(float p)
	{
		if (path == null)
			return from + (to - from) * p;
		int last = path.Length - 1;
		if (last == 0)
			return path[0];
		float s = Mathf.Clamp01(p) * last;
		int i = Mathf.Min((int)s, last - 1);
		float u = s - i;
		Vector3 b = path[i];
		Vector3 c = path[i + 1];
		Vector3 a = i > 0 ? path[i - 1] : b + b - c;
		Vector3 d = i + 2 <= last ? path[i + 2] : c + c - b;
		return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
	}

	void Callback(string nameKey, string targetKey, string paramsKey)
	{
		string name = args[nameKey] as string;
		if (string.IsNullOrEmpty(name))
			return;
		GameObject target = args[targetKey] != null ? args[targetKey] as GameObject : gameObject;
		if (target != null)
			target.SendMessage(name, args[paramsKey], SendMessageOptions.DontRequireReceiver);
	}
}
