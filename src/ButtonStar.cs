/*
 * Opens the shop from the current panel and points the shop's back button at this button's parent,
 * so Back returns there; it can also jump straight to the power-ups section.
 */
using UnityEngine;

public class ButtonStar : MonoBehaviour
{
    public bool showPowerUps;

    public void OnClick()
    {
        // The shop object needs a direct child named exactly "ButtonBack".
        ButtonBack buttonBack = GameManager.Instance.inAppPurchase.transform.FindChild("ButtonBack").GetComponent<ButtonBack>();

        buttonBack.goBackTo = transform.parent.gameObject;

        if(transform.parent.gameObject.name == GameManager.Instance.gamePlay.name)
        {
            GamePlay.Instance.BackFromShop = true;
        }

        transform.parent.gameObject.SetActive(false);

        GameManager.Instance.inAppPurchase.SetActive(true);

        if (showPowerUps)
        {
            GameManager.Instance.inAppPurchase.GetComponent<InAppPurchaseScreen>().ShowPowerUps();
        }
    }
}
