/*
 * Handles back navigation for a panel. The Escape key, which is also Android's back button, or a
 * click either toggles the exit panel or hides this button's parent panel and shows the target
 * panel.
 */
using UnityEngine;

public class ButtonBack : MonoBehaviour
{
    public GameObject goBackTo;

    public bool exitGame;

    private void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            Back();
        }
    }

    /// <summary>
    /// If exitGame is off and goBackTo is unset, a press does nothing.
    /// </summary>
    public void Back()
    {
        if(exitGame)
        {
            if(GameManager.Instance.exitPanel.activeSelf)
            {
                GameManager.Instance.exitPanel.SetActive(false);
            }
            else
            {
                GameManager.Instance.exitPanel.SetActive(true);
            }
        }
        else
        if(goBackTo)
        {
            transform.parent.gameObject.SetActive(false);

            // In Endurance and Arcade modes, a target whose name matches the levels panel opens
            // the home panel instead, so players in these modes return home rather than to level
            // selection.
            if(GamePlay.Instance.GameType == GamePlay.GamePlayType.Endurance || GamePlay.Instance.GameType == GamePlay.GamePlayType.Arcade)
            {
                if(goBackTo.name == GameManager.Instance.levels.name)
                {
                    GameManager.Instance.home.SetActive(true);
                }
                else
                {
                    goBackTo.SetActive(true);
                }
            }
            else
            {
                goBackTo.SetActive(true);
            }
        }
    }

    public void ExitApp()
    {
        Application.Quit();
    }
}
