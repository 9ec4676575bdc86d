/*
 * Moves this object along the points of an iTweenPathController over inSceneTime seconds to bring
 * a hero into the scene, with the hero's collider disabled for the trip. startInscene must run
 * first, because it stores the hero and isFirstGame, which inSceneEnd reads; the tween is given
 * "iTweenStart" and "inSceneEnd" as its start and end callbacks. When the path ends, inSceneEnd
 * re-enables the collider. On a first entry it also sets the world state by game mode and turns
 * off god mode for each existing player. The path object's name then selects which player gets its
 * revive flag and flash.
 */
using UnityEngine;

public class HeroInScene : MonoBehaviour {

	public float inSceneTime=0;

	public Transform inScenePathController=null;

	private Transform _thisTransform;

	private float times = 0f;

	/// <summary>
	/// 是否第一次进场
	/// </summary>
	private bool isFirstGame = false;

	/// <summary>
	/// 进场的英雄
	/// </summary>
	private GameObject _heroObj;
    // Use this for initialization
    void Start () {
		_thisTransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// 开始英雄剧情用移动表现
	/// </summary>
	public virtual void startInscene(bool isFirst,GameObject hero)
	{
		// Nothing starts during a camera effect or with no path assigned, and in those cases the
		// hero's collider is left untouched.
		if (StateManger.getInstance().GameState == eGame_World_State.cameraEffect) {
			return ;
		}
		
		if (inScenePathController == null) {
			return;
		}
		_heroObj = hero;
		_heroObj.collider2D.enabled = false;
		isFirstGame = isFirst;
		iTweenPathController pathController = inScenePathController.GetComponent<iTweenPathController> ();
		Vector3[] path = pathController.getPaths ();
		BossBase.StarMoveTo (this.gameObject, path, true, false, inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "inSceneEnd");

	}

	public virtual void inSceneEnd()
	{
		_heroObj.collider2D.enabled = true;
		if (isFirstGame) {
			eGameMode gameMode = StateManger.getInstance ().GetGameMode ();
			switch (gameMode) {
			case eGameMode.normal:
				//进入场景
				StateManger.getInstance().GameState = eGame_World_State.playing;
				break;
			case eGameMode.story:
				// 对话只开始一次: 双人时两架飞机的进场都会到这里
				if (StateManger.getInstance().GameState != eGame_World_State.dialogue)
					GameLogicManager.getInstance.InitDialog();
				StateManger.getInstance().GameState = eGame_World_State.dialogue;
				break;
			case eGameMode.endless:
				//进入场景
				StateManger.getInstance().GameState = eGame_World_State.playing;
				break;
			case eGameMode.boss:
				//进入场景
				StateManger.getInstance().GameState = eGame_World_State.playing;
				break;
			}
			// Each player is checked for existence before its HeroControlBase is fetched, so a
			// missing second player is skipped.
			if (BJGameTools.getInstance ().getPlayerOne ()) {
				BJGameTools.getInstance().getPlayerOne().GetComponent<HeroControlBase>().SetIsGod(false);
			}
			if (BJGameTools.getInstance ().getPlayerTwo ()) {
				BJGameTools.getInstance().getPlayerTwo().GetComponent<HeroControlBase>().SetIsGod(false);
			}
		}

		// The match is on the path object's exact name, and any other name skips the revive step.
		if (inScenePathController.name.Equals ("hero01_inScene")) {
			if (BJGameTools.getInstance ().getPlayerOne ()) {
				BJGameTools.getInstance ().getPlayerOne ().GetComponent<PlayerOneController> ().SetIsRevivePathOver (true);
				BJGameTools.getInstance ().getPlayerOne ().GetComponent<FlashAction> ().FlashRevive ();
			}
		} else if (inScenePathController.name.Equals ("hero02_inScene")) {
			if (BJGameTools.getInstance ().getPlayerTwo ()) {
				BJGameTools.getInstance ().getPlayerTwo ().GetComponent<PlayerTwoController> ().SetIsRevivePathOver (true);
				BJGameTools.getInstance ().getPlayerTwo ().GetComponent<FlashAction> ().FlashRevive ();
			}
		}
	}

	public virtual void iTweenStart()
	{
		this.GetComponent<iTween>().setParentOff(_thisTransform.parent.position);
	}

}
