/*
 * Static game-wide flags; the finish handler raises islevelCompleted and isLevelFailed.
 */
using UnityEngine;

public class GamePlayValues : MonoBehaviour {
	public static bool isSteeringControl=true,isMusicOn=true,isButtonsControl,isAccelerometerControl,isGamePaused,islevelCompleted,isLevelFailed;
}
