/*
 * Fetches a cross-promotion entry from a server, downloads its image, fits the image to the canvas
 * and shows a pop-up for it, unless on Android the promoted app is already installed. The JSON
 * reply supplies the image address, the store links opened by HandleClick and the bundle ids used
 * for the install check.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CrossPromotion : MonoBehaviour
{
    [SerializeField]
    private PopUpEffect m_PopUp;

    [SerializeField]
    private RawImage m_Image;
    [SerializeField]
    private RectTransform m_ImageRT;
    [SerializeField]
    private RectTransform m_CanvasRT;

    [SerializeField]
    private string m_Url = "https://www.crosspromo.example/game/game.php";

    /// <summary>
    /// The store links and bundles stay empty until both the JSON and its image have loaded; a
    /// click before then passes an empty string to OpenURL.
    /// </summary>
    private JSONObject crossPromo;
    private string m_AndroidURI = string.Empty;
    private string m_IosURI = string.Empty;

    private string m_AndroidBundle = string.Empty;
    private string m_IosBundle = string.Empty;

    void Start()
    {
        StartCoroutine(LoadCrossPromotion());
    }

    /// <summary>
    /// Posts two empty fields to the server and waits for the reply before any JSON is read.
    /// </summary>
    IEnumerator LoadCrossPromotion(bool secondTry = false)
    {
        WWWForm form = new WWWForm();
        form.AddField("CrossPromotion", string.Empty);
        form.AddField("ShowOn5050", string.Empty);

        WWW www = new WWW(m_Url, form);
        yield return www;

        // A failed request retries once by starting a new coroutine with secondTry set, and a
        // second failure is only logged; a successful but empty reply does nothing.
        if (www.error != null)
        {
            Debug.Log("[ERROR -> LoadCrossPromotion()]: " + www.error);

            if (!secondTry)
            {
                StartCoroutine(LoadCrossPromotion(true));
            }
        }
        else
        if (!string.IsNullOrEmpty(www.text))
        {
            crossPromo = new JSONObject(www.text);

            // The image address goes through Regex.Unescape so escaped characters such as \/
            // become plain before the download; the store URIs get the same treatment.
            WWW wwwImage = new WWW(Regex.Unescape(crossPromo.GetField("image").str));
            yield return wwwImage;

            if (wwwImage.error != null)
            {
                Debug.Log("[ERROR -> LoadCrossPromotion() -> Image]: " + wwwImage.error);
            }
            else
            {
                m_Image.texture = wwwImage.texture;

                // The image first takes the canvas height, and its width then follows the
                // texture's aspect ratio, capped at the canvas width. Example: a 1080x1920 canvas
                // and a 512x1024 texture give 1920 high and 1920/1024*512 = 960 wide; a 2048x1024
                // texture would give 3840, cut to 1080.
                m_ImageRT.sizeDelta = new Vector2(m_ImageRT.sizeDelta.x, m_CanvasRT.sizeDelta.y);
                m_ImageRT.sizeDelta = new Vector2(Mathf.Min((m_ImageRT.sizeDelta.y / m_Image.texture.height) * m_Image.texture.width, m_CanvasRT.sizeDelta.x), m_ImageRT.sizeDelta.y);

                m_AndroidURI = Regex.Unescape(crossPromo.GetField("android_market_uri").str);
                m_IosURI = Regex.Unescape(crossPromo.GetField("ios_itunes_uri").str);
                m_AndroidBundle = crossPromo.GetField("android_bundle").str;
                m_IosBundle = crossPromo.GetField("ios_bundle").str;

                AndroidJavaObject launchIntent = null;

                // Only Android can look the promoted app up: the launch-intent lookup for the
                // Android bundle answers null (or throws) when it is not installed. The pop-up shows
                // then, and always on other platforms.
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
                    AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
                    try
                    {
                        launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", m_AndroidBundle);
                    }
                    catch
                    {
                    }
                }
                if (launchIntent == null)
                {
                    m_PopUp.Show();
                }
            }
        }
    }

    /// <summary>
    /// Opens the store link for the current platform; any other platform opens a fixed web address.
    /// </summary>
    public void HandleClick()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(m_AndroidURI);
        }
        else
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(m_IosURI);
        }
        else
        {
            Application.OpenURL("http://www.google.ro");
        }
    }
}
