// Stand-in for the rewarded-video ad handler: it reaches no network, so no video is ever loaded;
// a show request is only logged.
using UnityEngine;

public enum RewardedVideoType
{
	TimeReward
}

public class RewardedVideoHandler
{
	public static RewardedVideoHandler instance = new RewardedVideoHandler ();

	public bool isRewardLoaded () => false;

	public void ShowRewardBasedVideo (RewardedVideoType type) => Debug.Log ("Ad: no rewarded video loaded to show for " + type);
}
