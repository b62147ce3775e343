/*
 * On start, downloads the store page for the running platform and cuts the published version
 * string out of the page text. It shows the update pop-up when that version is newer than the one
 * set in the inspector. Only Android and iOS players check, other platforms do nothing, and
 * download errors are only logged.
 */
using System;
using System.Collections;
using UnityEngine;

public class CheckForUpdate : MonoBehaviour 
{
    public PopUpEffect updateNotifier;

    public string googlePlayUrl = "https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID";
    public string currentAndroidVersion = "1.0.2";
    public string itunesUrl = "https://itunes.apple.com/app/idYOUR_ITUNES_APP_ID";
    public string currentIosVersion = "1.0.2";

    /// <summary>
    /// Runs as a coroutine, so each download is awaited without blocking the frame.
    /// </summary>
    private IEnumerator Start()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(googlePlayUrl);
            yield return www;
            
            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            if (www.text.Contains("softwareVersion"))
            {
                // "softwareVersion" is 15 characters, so +17 starts two characters past its end;
                // the version runs to the next "<". A page without the key shows nothing.
                int startIndex = www.text.IndexOf("softwareVersion") + 17;
                // Example: if the page holds softwareVersion"> 1.0.3 <, the skip passes the quote
                // and the bracket, the cut at "<" leaves " 1.0.3 ", and Trim gives "1.0.3".
                string storeVersion = www.text.Substring(startIndex);
                int endIndex = storeVersion.IndexOf("<");
                storeVersion = storeVersion.Substring(0, endIndex);
                storeVersion = storeVersion.Trim();


                // Versions are compared part by part as numbers (1.0.10 is after 1.0.9); only a newer
                // store version shows the notifier.
                Version newest;
                // A store string that does not parse is skipped rather than treated as newer.
                if(Version.TryParse(storeVersion, out newest) && newest > new Version(currentAndroidVersion))
                {
                    updateNotifier.Show();
                }
            }
        }
        else
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            WWW www = new WWW(itunesUrl);
            yield return www;

            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            if (www.text.Contains("softwareVersion"))
            {
                // Uses the same extraction and comparison as the Android branch, but against the
                // iOS version.
                int startIndex = www.text.IndexOf("softwareVersion") + 17;
                string storeVersion = www.text.Substring(startIndex);
                int endIndex = storeVersion.IndexOf("<");
                storeVersion = storeVersion.Substring(0, endIndex);
                storeVersion = storeVersion.Trim();

                Version newest;
                if(Version.TryParse(storeVersion, out newest) && newest > new Version(currentIosVersion))
                {
                    updateNotifier.Show();
                }
            }
        }
    }
}
