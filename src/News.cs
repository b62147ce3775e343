/*
 * Shows the news pop-up only while the configured pref key is unset, then stores 1 under it so
 * later starts skip it.
 */
using UnityEngine;

public class News : MonoBehaviour 
{
	[SerializeField]
	private PopUpEffect newsPopUp;

	[SerializeField]
	private string newsPrefKey = "NewsShown2";

	private WHandlerImpl handlerImpl;

	private void Start()
	{
		if(PlayerPrefs.GetInt(newsPrefKey, 0) == 0)
		{
			if(newsPopUp)
			{
				newsPopUp.Show();
			}

			PlayerPrefs.SetInt(newsPrefKey, 1);
			PlayerPrefs.Save();
		}
	}

	public void HandleLetsPlay()
	{
		newsPopUp.Hide();
	}
}
