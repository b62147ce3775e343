/*
 * Swaps the like button for the Olympics pack button once the stored flag is set. This happens on
 * enable, or one second after the like button opens the page and sets the flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OlympicGamePack : MonoBehaviour 
{
	public RectTransform buttonsContent;
	public GameObject buttonOlympics;
	public GameObject buttonFBLike;

	public HorizontalScrollSnap scrollSnap;

	public string FBLikeURL = "https://www.facebook.com/ExampleGamePage";

	void OnEnable()
	{
		if (!buttonOlympics.activeSelf && MyUtils.OlympicsEnabled)
		{	
			EnableOlympics();
		}
	}
	

	private IEnumerator EnableOlympicsLater()
	{
		yield return new WaitForSeconds(1f);
		// A second like within the second finds the pack shown already.
		if (!buttonOlympics.activeSelf)
			EnableOlympics();
	}

	public void EnableOlympics()
	{	
		buttonOlympics.SetActive(true);
		// Each call widens the content by 628, so callers check activeSelf first to avoid widening
		// twice.
		buttonsContent.sizeDelta = new Vector2(buttonsContent.sizeDelta.x + 628, buttonsContent.sizeDelta.y);
		buttonFBLike.SetActive(false);
		
		scrollSnap.Recalculate(true);
	}

	public void GoToFB()
	{
		Application.OpenURL(FBLikeURL);
		MyUtils.OlympicsEnabled = true;
		StartCoroutine(EnableOlympicsLater());
	}
}
