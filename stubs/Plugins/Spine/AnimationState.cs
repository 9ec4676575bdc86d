// Stand-in for the Spine runtime's AnimationState, AnimationStateData, TrackEntry, Event and the
// event arguments (spine-unity 2.x era). With no art each animation is a span of time: the track
// runs it, raises the events that SkeletonAnimation lists for it and Complete at its end (at each
// cycle of a looping one); a finished non-looping animation stays on its last frame.
using System;
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		readonly AnimationStateData data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public event EventHandler<CompleteArgs> Complete;
		public event EventHandler<EventTriggeredArgs> Event;

		public float TimeScale { get; set; }

		public AnimationState(AnimationStateData data)
		{
			this.data = data;
			TimeScale = 1f;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry();
			entry.animationName = animationName;
			entry.loop = loop;
			entry.duration = data.GetDuration(animationName);
			while (tracks.Count <= trackIndex)
				tracks.Add(null);
			tracks[trackIndex] = entry;
			return entry;
		}

		internal TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		/// <summary>Advances every track; a handler may set the next animation from inside Complete.</summary>
		public void Update(float delta)
		{
			delta *= TimeScale;
			if (delta == 0f)
				return;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null || entry.completed)
					continue;
				entry.time += delta;
				// The end of the current cycle; the small margin absorbs the frame steps' rounding.
				if (entry.time + 1e-4f < entry.duration * (entry.loops + 1))
					continue;
				entry.loops++;
				if (!entry.loop)
				{
					entry.time = entry.duration;
					entry.completed = true;
				}
				foreach (string s in data.GetEvents(entry.animationName))
				{
					if (Event != null)
						Event(this, new EventTriggeredArgs(new Spine.Event(s)));
					if (tracks[i] != entry)
						break;
				}
				if (tracks[i] == entry && Complete != null)
					Complete(this, new CompleteArgs());
			}
		}
	}

	/// <summary>
	/// What the art would hold for the animations: their lengths and keyed events. Here they come
	/// from the SkeletonAnimation's stand-in lists ("animation:seconds", "animation:event string").
	/// </summary>
	public class AnimationStateData
	{
		readonly SkeletonAnimation skeleton;

		internal AnimationStateData(SkeletonAnimation skeleton)
		{
			this.skeleton = skeleton;
		}

		internal float GetDuration(string animationName)
		{
			foreach (string value in Values(skeleton.durations, animationName))
				return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			return SkeletonAnimation.DefaultDuration;
		}

		internal List<string> GetEvents(string animationName)
		{
			return Values(skeleton.events, animationName);
		}

		static List<string> Values(string[] pairs, string animationName)
		{
			List<string> found = new List<string>();
			if (pairs != null)
				foreach (string pair in pairs)
				{
					int colon = pair.IndexOf(':');
					if (colon > 0 && pair.Substring(0, colon) == animationName)
						found.Add(pair.Substring(colon + 1));
				}
			return found;
		}
	}

	public class TrackEntry
	{
		internal string animationName;
		internal bool loop;
		internal float duration;
		internal float time;
		internal int loops;
		internal bool completed;
	}

	public class Event
	{
		public string String { get; private set; }

		internal Event(string value)
		{
			String = value;
		}
	}

	public class CompleteArgs : EventArgs
	{
	}

	public class EventTriggeredArgs : EventArgs
	{
		public Event Event { get; private set; }

		internal EventTriggeredArgs(Event e)
		{
			Event = e;
		}
	}
}
