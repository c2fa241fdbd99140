/*
 * Holds round-progress flags in static fields shared across scripts. Awake calls reset, which
 * clears every flag and counter and also zeroes the RoundsComplete and RoundsFail PlayerPrefs keys
 * that RSpriteManager reads.
 */
using UnityEngine;

public class staticVar : MonoBehaviour {
	public static int RoundsComplete;
	public static int RoundsFail;
	public static bool isPR1;
	public static bool isPR2;
	public static bool isER1;
	public static bool isER2;
	public static bool isRound1;
	public static bool isRound2;
	public static bool isFRound;

	public static bool fail;
	public static bool complete;

	void Awake(){
		reset ();
	}
		
	public static void reset(){
		fail = false;
		complete = false;
		RoundsComplete = 0;
		RoundsFail = 0;
		PlayerPrefs.SetInt ("RoundsComplete", 0);
		PlayerPrefs.SetInt ("RoundsFail", 0);
		isPR1 =false;
		isPR2=false;
		isER1=false;
		isER2=false;
		isRound1=false;
		isRound2=false;
		isFRound=false;
	}

}
