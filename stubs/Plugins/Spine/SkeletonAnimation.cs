// Stand-in for spine-unity's SkeletonAnimation (2.x era): plays a skeleton's animations on its
// AnimationState, advanced each frame by Time.deltaTime * timeScale. No art: each animation lasts
// DefaultDuration seconds unless `durations` names its length, and the keyed events that the art
// would hold are listed in `events`.
using UnityEngine;

public class SkeletonAnimation : SkeletonRenderer
{
	/// <summary>Length in seconds of an animation that `durations` does not name.</summary>
	public static float DefaultDuration = 1f;

	/// <summary>Stand-in for the art: "animation:seconds" pairs.</summary>
	public string[] durations;
	/// <summary>Stand-in for the art: "animation:string" pairs, a Spine event with that String raised
	/// each time that animation ends, before Complete.</summary>
	public string[] events;

	public bool loop;
	public float timeScale = 1f;
	[SerializeField]
	string _animationName;

	/// <summary>Exists from the start (spine-unity makes it in Awake), so scripts can subscribe in any order.</summary>
	public Spine.AnimationState state;

	public SkeletonAnimation()
	{
		state = new Spine.AnimationState(new Spine.AnimationStateData(this));
	}

	/// <summary>The current track-0 animation.</summary>
	public string animationName
	{
		get
		{
			Spine.TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.animationName;
		}
	}

	public override void Awake()
	{
		base.Awake();
		// The start animation that the prefab names.
		if (!string.IsNullOrEmpty(_animationName) && state.GetCurrent(0) == null)
			state.SetAnimation(0, _animationName, loop);
	}

	public virtual void Update()
	{
		state.Update(Time.deltaTime * timeScale);
	}
}
