/*
 * Adapts the home screen to the device. Whenever the object is enabled, an Endurance or Arcade
 * game type is reset to Normal. Start then, only on canvases shorter than 1900 units, scales the
 * scroll view height and content width by canvas height over 1920, and picks fixed heights and
 * positions for each level button's children from the screen's width-to-height ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeSizeFit : MonoBehaviour
{
    public RectTransform canvas;
    public RectTransform buttonsContent;
    public RectTransform buttonsScrollView;
    [Header("Only in `Zenmevio Kids`")]
    public RectTransform 			buttonEnableOlympics;
    RectTransform rt;

    void OnEnable ()
    {
        if (GamePlay.Instance.GameType == GamePlay.GamePlayType.Endurance || GamePlay.Instance.GameType == GamePlay.GamePlayType.Arcade)
        {
			GamePlay.Instance.GameType = GamePlay.GamePlayType.Normal;
        }
    }

    void Start ()
    {
        if (canvas.sizeDelta.y >= 1900f)
            return;

        rt = GetComponent<RectTransform>();

        // For a 1440-unit canvas the ratio is 0.75, so a 1000-unit scroll view becomes 750 tall.
        float ratio = canvas.sizeDelta.y / 1920f;

        buttonsScrollView.sizeDelta = new Vector2(buttonsScrollView.sizeDelta.x, buttonsScrollView.sizeDelta.y * ratio);
        buttonsContent.sizeDelta = new Vector2(buttonsContent.sizeDelta.x * ratio, buttonsContent.sizeDelta.y);

        float aspectRatio = (float)Screen.width / Screen.height;
        // Width over height above 0.7 means a wider portrait screen, such as 1536 by 2048 at 0.75.
        if (aspectRatio > 0.7f)
        {
            buttonsScrollView.anchoredPosition = new Vector2(buttonsScrollView.anchoredPosition.x, -670f);
        }

        Transform tr;
        RectTransform rtNameStarText, rtUnlockNrText, rtLockImage;
        foreach (Transform buttonTr in buttonsContent.transform)
        {
            // Text Stars is optional, but every button must have Text Name, Text Unlock Nr and
            // Image Lock children, or the lookups below throw.
            tr = buttonTr.FindChild("Text Stars");
            if (tr)
            {
                // Fonts shrink slightly more than the layout: ratio 0.75 turns size 40 into 27.
                tr.GetComponent<Text>().fontSize = Mathf.RoundToInt(tr.GetComponent<Text>().fontSize * ratio * 0.9f);
            }

            rtNameStarText = buttonTr.FindChild("Text Name").GetComponent<RectTransform>();

            rtUnlockNrText = buttonTr.FindChild("Text Unlock Nr").GetComponent<RectTransform>();

            rtLockImage = buttonTr.FindChild("Image Lock").GetComponent<RectTransform>();

            if (aspectRatio > 0.7f)
            {
                //Name & Stars
                rtNameStarText.sizeDelta = new Vector2(rtNameStarText.sizeDelta.x, 100f);
                //Unlock
                rtUnlockNrText.sizeDelta = new Vector2(rtUnlockNrText.sizeDelta.x, 120f);
                //Lock
                rtLockImage.sizeDelta = new Vector2(rtLockImage.sizeDelta.x, 60f);

                //Buttons
                //Olympics (its button is only set in editions that have it)
                if (buttonEnableOlympics)
                    buttonEnableOlympics.anchoredPosition = new Vector2(buttonEnableOlympics.anchoredPosition.x, -45f);
            }
            else if (aspectRatio > 0.6f)
            {
                //Name & Stars
                rtNameStarText.sizeDelta = new Vector2(rtNameStarText.sizeDelta.x, 130f);
            }
        }
    }
}
