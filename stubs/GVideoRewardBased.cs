// Stand-in for the rewarded-video ad component: there is no ad network here, so no video is ever
// ready and there is nothing to reload.
using UnityEngine;

public class GVideoRewardBased : MonoBehaviour {

	public bool videoGameOver()
	{
		return false;
	}

	public void resetVideoAds()
	{
	}
}
