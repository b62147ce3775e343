/*
 * Locks or unlocks a game-mode button by the total stars earned, and underlines it when its mode
 * is the current one. On click it sets that mode and swaps the home panel for the play screen or
 * the level list.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonGameMode : MonoBehaviour {
	public int unlockOnStarsNr;
	public GamePlay.GamePlayType gameType;
	public Text text;

	private Button button;
	public Text lockText;
	public Image lockImage;
	public Image underline;

	void Awake () {
		button = GetComponent<Button>();
	}

	void OnEnable () {
		// Re-checked on every enable, so stars earned since the menu was last shown take effect.
		ToggleButton ();	
	}


	public void ToggleButton(){
		//STARS
		//check all stars
		if (MyUtils.TotalStarsAllLevels >= unlockOnStarsNr) {
			button.interactable = true;

			if (GamePlay.Instance.GameType == gameType)
				underline.gameObject.SetActive (true);
			else
				underline.gameObject.SetActive (false);


			if(lockText)
				lockText.gameObject.SetActive (false);
			if(lockImage)
				lockImage.gameObject.SetActive (false);
		} else {
			button.interactable = false;
			underline.gameObject.SetActive (false);
			if(lockText){
				// Shows the stars still missing; for example, a threshold of 30 with 22 earned
				// shows 8.
				lockText.text = (unlockOnStarsNr-MyUtils.TotalStarsAllLevels).ToString();
				lockText.gameObject.SetActive (true);
			}
			if(lockImage)
				lockImage.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Endurance and Arcade have no level list, so they open the play screen straight away.
	/// </summary>
	public void OnClick () {
		GamePlay.Instance.GameType = gameType;

		GameManager.Instance.home.SetActive (false);
		if (gameType == GamePlay.GamePlayType.Endurance || gameType == GamePlay.GamePlayType.Arcade)
			GameManager.Instance.levelPlay.SetActive (true);
		else
			GameManager.Instance.levels.SetActive (true);
	}
}
