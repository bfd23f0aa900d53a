using UnityEngine;

public class GamePlayValues : MonoBehaviour {
	public static bool isSteeringConrtol=true,isMusicOn=true,isButtonsConrtol,isAccelerometerConrtol,isGamePaused,islevelCompleted,isLevelFailed;
}
