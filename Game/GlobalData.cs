/*
 * Keeps the best score for each of two players in static fields, backed by PlayerPrefs strings.
 * GetInstance creates the single object on first call and loads the saved scores into those
 * fields. The setters only ever raise a score and save it at once, and clearScore resets both.
 */
using UnityEngine;

public class GlobalData  {

	private static string P1MAXSCORE_ID = "p1MaxScore";
	private static string P2MAXSCORE_ID = "p2MaxScore";

	public static long p1MaxScore = 0;
	public static long p2MaxScore = 0;
	
	public static bool isTwoPlayers = false;
	public static PageIndexEnum pageINdex;

	public static bool isLockSePlane = false;

	public static GlobalData instance;


	public static GlobalData GetInstance(){
		if (instance == null) {
			instance = new GlobalData ();
			instance.loadRms ();
		}
		return instance;
	}

	public void loadRms(){
		// Scores are saved as strings, and a missing key falls back to "0", so a first run starts
		// both players at 0.
		string temp = PlayerPrefs.GetString (P1MAXSCORE_ID, "0");
		p1MaxScore= System.Int64.Parse (temp);

		temp = PlayerPrefs.GetString (P2MAXSCORE_ID, "0");	
		p2MaxScore = System.Int64.Parse(temp);

	}

	public void clearScore(){
		// Clears the saved records too, so the next load does not bring the old scores back.
		p1MaxScore = 0;
		p2MaxScore = 0;
		PlayerPrefs.SetString (P1MAXSCORE_ID, "0");
		PlayerPrefs.SetString (P2MAXSCORE_ID, "0");
	}

	public void setP1MaxScore(long value){
		// Only a strictly higher value is kept and saved: with 150 stored, 120 or 150 change
		// nothing.
		if (value > p1MaxScore) {
			p1MaxScore = value;
			PlayerPrefs.SetString (P1MAXSCORE_ID, string.Empty + value);
		}
	}


	public void setP2MaxScore(long value){
		if (value > p2MaxScore) {
			p2MaxScore = value;
			PlayerPrefs.SetString (P2MAXSCORE_ID, string.Empty + value);
		}
	}


	public long getP1MaxScore(){
		return p1MaxScore;
	}

	public long getP2MaxScore(){
		return p2MaxScore;
	}


}
