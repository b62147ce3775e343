// Stand-in for the Appodeal ads plug-in: an ad service is not rebuilt here; each call prints what it was given.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public static void confirm(int adTypes) { Debug.Log("Appodeal.confirm(" + adTypes + ")"); }
		public static void initialize(string appKey, int adTypes) { Debug.Log("Appodeal.initialize(" + appKey + ", " + adTypes + ")"); }
		public static void setTesting(bool testing) { Debug.Log("Appodeal.setTesting(" + testing + ")"); }
		public static void setLogging(bool logging) { Debug.Log("Appodeal.setLogging(" + logging + ")"); }
	}
}
