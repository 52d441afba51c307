// Stand-in for the publisher's utility plug-in: the store links, opened through Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	const string storePage = "market://details?id=com.Company.ProductName";
	const string publisherPage = "market://search?q=pub:Company";

	public static void rateUsLink () => Application.OpenURL (storePage);
	public static void moreAppsLink () => Application.OpenURL (publisherPage);
}
