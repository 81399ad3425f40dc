using UnityEngine;

/// <summary>
/// The game's touch input; while isActivateADSReward is set a retry tap asks for the ad video.
/// </summary>
public class TapController : MonoBehaviour {

	public bool isActivateADSReward;
}
