/*
 * Starts the Appodeal ad SDK when the object starts: it picks the app key for the platform and,
 * when testing is enabled, turns on the SDK's test mode and logging.
 */
using UnityEngine;

public class AppodealInitializer : MonoBehaviour
{
    public bool enableTesting = true;

    public string m_AppKeyAndroid = "YOUR_APPODEAL_ANDROID_APP_KEY";
    public string m_AppKeyIOS = "YOUR_APPODEAL_IOS_APP_KEY";

    private void Start()
    {
        string appKey = string.Empty;

        // Any platform other than Android, including the editor, uses the iOS key.
        if(Application.platform == RuntimePlatform.Android)
        {
            appKey = m_AppKeyAndroid;
        }
        else
        {
            appKey = m_AppKeyIOS;
        }

        AppodealAds.Unity.Api.Appodeal.confirm(128);
        AppodealAds.Unity.Api.Appodeal.initialize(appKey, 129);
        
        if (enableTesting)
        {
            AppodealAds.Unity.Api.Appodeal.setTesting(true);
            AppodealAds.Unity.Api.Appodeal.setLogging(true);            
        }
    }
}
