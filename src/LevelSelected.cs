/*
 * Each time it is enabled, waits yieldTime seconds, 2 by default, then hides itself and shows
 * nextScreen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelected : MonoBehaviour
{
    public GameObject nextScreen;
    public float yieldTime = 2f;
    public Text text;

    void OnEnable()
    {
        StartCoroutine(GoToNextScreen());
    }

    IEnumerator GoToNextScreen()
    {
        yield return new WaitForSeconds(yieldTime);
        gameObject.SetActive(false);
        nextScreen.SetActive(true);
    }
}
