/*
 * Shop screen: refreshes the stars total each time it is enabled; ShowPowerUps reveals the
 * power-ups panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppPurchaseScreen : MonoBehaviour
{
    public Text starsNrText;
    public GameObject powerUps;

    void OnEnable()
    {
        starsNrText.text = MyUtils.TotalStarsText;
    }

    public void ShowPowerUps()
    {
        powerUps.SetActive(true);
    }
}
