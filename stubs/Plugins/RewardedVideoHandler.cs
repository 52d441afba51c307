// Stand-in for the rewarded-video ad handler: it reaches no network, so no video is loaded unless a
// test sets loaded; a show request is only logged.
using UnityEngine;

public enum RewardedVideoType
{
	TimeReward
}

public class RewardedVideoHandler
{
	public static RewardedVideoHandler instance = new RewardedVideoHandler ();

	public bool loaded;

	public bool isRewardLoaded () => loaded;

	public void ShowRewardBasedVideo (RewardedVideoType type) => Debug.Log ((loaded ? "Ad: show rewarded video " : "Ad: no rewarded video loaded to show for ") + type);
}
