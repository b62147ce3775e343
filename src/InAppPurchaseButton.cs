/*
 * Scales this button's height and vertical position by canvas height over 1920, then sets the
 * optional toggle's width to the new height minus 40; on a 1440-unit canvas a height of 200
 * becomes 150 and the toggle 110.
 */
using UnityEngine;

public class InAppPurchaseButton : MonoBehaviour
{
    public RectTransform canvas;
    [Header("Only in `Zenmevio Parents`")]
    public RectTransform toggle;
    RectTransform rt;

    void Start()
    {
        rt = GetComponent<RectTransform>();

        float ratio = canvas.sizeDelta.y / 1920f;

        rt.sizeDelta = new Vector2(rt.sizeDelta.x, rt.sizeDelta.y * ratio);
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y * ratio);
        if (toggle)
        {
            toggle.sizeDelta = new Vector2(rt.sizeDelta.y - 40f, toggle.sizeDelta.y);
        }
    }
}
