/*
 * Grants a one-time star reward when the player tries to rate the game, either through UniRate's
 * rating event or through the game's own review button, and then updates the shop's star count.
 */
using UnityEngine;

public class AskForReviewSystem : MonoBehaviour 
{
    public InAppPurchaseScreen inAppPurchase;

    public bool enableTesting = true;

    private void Start()
    {
        UniRate.Instance.OnUserAttemptToRate += OnUserAttemptToRate;
    }
    private void OnDestroy()
    {
        UniRate.Instance.OnUserAttemptToRate -= OnUserAttemptToRate;
    }

    public void OnUserAttemptToRate()
    {
        if (enableTesting)
        {
            Debug.Log("OnUserAttemptToRate() Event launched");
        }

        // A stored value of 1 marks the reward as given, so a repeated call, or the event and the
        // button both firing, adds stars only once.
        int starsAdded = PlayerPrefs.GetInt("ReviewStarsAdded", 0);

        if (starsAdded == 1)
            return;

        MyUtils.AddExtraStars(15);
        PlayerPrefs.SetInt("ReviewStarsAdded", 1);
        PlayerPrefs.Save();
        inAppPurchase.starsNrText.text = MyUtils.TotalStarsText;
    }

    public void GoToReview()
    {
        UniRate.Instance.OpenRatePage();
        OnUserAttemptToRate();
    }
}
