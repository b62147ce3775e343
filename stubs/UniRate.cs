// Stand-in for the UniRate plug-in: opens the store's rate page and tells its listeners that the
// player went to rate.
using UnityEngine;

public class UniRate : MonoBehaviour
{
	private static UniRate instance;

	public string ratePageUrl = "market://details?id=YOUR_ANDROID_PACKAGE_ID";

	public delegate void OnUserAttemptToRateDelegate();
	public event OnUserAttemptToRateDelegate OnUserAttemptToRate;

	public static UniRate Instance
	{
		get
		{
			if (!instance) instance = new GameObject("UniRate").AddComponent<UniRate>();
			return instance;
		}
	}

	public void OpenRatePage()
	{
		Application.OpenURL(ratePageUrl);
		if (OnUserAttemptToRate != null) OnUserAttemptToRate();
	}
}
