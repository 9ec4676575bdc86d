/*
 * Keeps one lazily created instance that owns the array of BXPlayer objects, one per player. Init
 * must run first; until then every query returns false, Vector2.zero or null. Every query looks up
 * a player by id and forwards to it, falling back to that same default when the id is outside the
 * array. updateUIAxis and releaseKeyUp walk every player and are driven once per frame by the
 * Unity binding. Calling Init again replaces every player, so their earlier state is lost.
 */
using UnityEngine;

public class BXJoystickManage 
	{
	public const int DEVICE_ID_0 = 0;
	public const int DEVICE_ID_1 = 1;
	public const int DEVICE_ID_2 = 2;
	public const int DEVICE_ID_3 = 3;
	/// <summary>
	/// Upper limit on the number of players Init will create.
	/// </summary>
	private const int PLAYER_MAX = 4;

	private static BXJoystickManage _instance;

	private int _playerMax;
	private BXPlayer[] curJoyPlayers;
	private BXJoystickManage()
	{

	}

	/// <summary>
	/// Created on first access; the constructor is private, so this property is the only way to get
	/// an instance.
	/// </summary>
	public static BXJoystickManage Instance
	{
		get{
			if (_instance == null)
			{
				_instance = new BXJoystickManage();
			}
			return _instance;
		}
	}

	public  void Init(int playerNum)
	{
		// For example, Init(6) logs and creates 4 players. Init(0) makes an empty table, so every
		// later lookup fails.
		if(playerNum>PLAYER_MAX){
			Debug.Log("playerMax out of range "+PLAYER_MAX);
			playerNum = PLAYER_MAX;
		}
		this._playerMax = playerNum;
		// The old table is dropped, so references to earlier BXPlayer objects no longer receive
		// input.
		this.curJoyPlayers =null;
		curJoyPlayers = new BXPlayer[playerNum];
		for(int i=0;i<curJoyPlayers.Length;i++){
			curJoyPlayers[i] = new BXPlayer();
		}
	}
		
	/// <summary>
	/// Logs when it fails, unlike getPlayerById, but it gives the same result for the same id.
	/// </summary>
	public BXPlayer GetPlayer (int playerId){
		if(curJoyPlayers==null){
			if(!Application.isEditor){
				Debug.Log("QUATATOR JOYSTICK NOT INIT(int playerNum )");
			}
			return null;
		}
		// The bound is the real table size, not PLAYER_MAX; with 2 players, id 2 returns null.
		if(playerId <0|| playerId >=curJoyPlayers.Length){
			Debug.Log("getPlayer out of range 0-"+PLAYER_MAX+" value="+playerId);
			return null;
		}
		return curJoyPlayers[playerId];
	}

	/// <summary>
	/// This and every query below share one pattern: look up the player, return a neutral default
	/// if missing, and otherwise forward.
	/// </summary>
	public bool GetButton(BXjoystickKey.BX_KEY key,int playerId)
	{
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.GetButton (key);
	}

	public bool GetButtonDown(BXjoystickKey.BX_KEY key,int playerId)
	{
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.GetButtonDown ( key) ;
	}

	public bool GetButtonUp(BXjoystickKey.BX_KEY key,int playerId)
	{
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.GetButtonUp (key);
	}

	public Vector2 GetLeftStickAxis(int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return Vector2.zero;
		}
		return player.GetLeftStickAxis ();
	}

	public Vector2 GetRightStickAxis(int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return Vector2.zero;
		}
		return player.GetRightStickAxis ();
	}

	public bool GetLeftAxisUiUp (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isLeftAxisUiUp();
	}

	public bool GetLeftAxisUiDown (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isLeftAxisUiDown();
	}

	public bool GetLeftAxisUiLeft (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isLeftAxisUiLeft();
	}

	public bool GetLeftAxisUiRight (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isLeftAxisUiRight();
	}

	public bool GetRightAxisUiUp (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isRightAxisUiUp();
	}

	public bool GetRightAxisUiDown (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isRightAxisUiDown();
	}

	public bool GetRightAxisUiLeft (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isRightAxisUiLeft();
	}

	public bool GetRightAxisUiRight (int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return false;
		}
		return player.isRightAxisUiRight();
	}

	/// <summary>
	/// Does nothing before Init, and skips empty slots instead of failing.
	/// </summary>
	public void updateUIAxis(){
		if(curJoyPlayers==null){
			return;
		}
		for(int i=0;i<curJoyPlayers.Length;i++){
			BXPlayer player = curJoyPlayers[i];
			if(player==null){
				continue;
			}
			player.updateUIAxis();
		}
	}

	/// <summary>
	/// The binding uses this silent lookup for every incoming message, so dropped messages are not
	/// logged.
	/// </summary>
	public BXPlayer getPlayerById(int playerId){
		if(curJoyPlayers==null){
			return null;
		}
		if(playerId<0||playerId>=curJoyPlayers.Length){
			return null;
		}
		return curJoyPlayers[playerId];
	}

	/// <summary>
	/// Run from LateUpdate, after every script's Update has read this frame's releases.
	/// </summary>
	public void releaseKeyUp(){
		if(curJoyPlayers==null){
			return;
		}
		for(int i=0;i<curJoyPlayers.Length;i++){
			if(curJoyPlayers[i]==null){
				continue;
			}
			curJoyPlayers[i].releaseKeyUp();
		}
	}

	/// <summary>
	/// Forwards to keyGamePadUp, and does nothing when the id has no player.
	/// </summary>
	public void keyGamePadUpBeHero(int playerId){
		BXPlayer player =GetPlayer(playerId);
		if(player==null){
			return ;
		}
		player.keyGamePadUp();
	}





}
