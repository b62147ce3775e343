/*
 * Drives one level button in a pack. Start shows the level number and finds the shared click
 * sound; each enable refreshes stars, the perfect marker and the lock. A click hands pack and
 * level to the GamePlay component, then swaps the levels screen for the level-selected screen,
 * whose own enable starts the move onward.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public int packNr;
    public LevelDetails details;
    public Text text;
    public GameObject[] stars;
    public GameObject perfect50;
    AudioSource audioClick;

	void Start ()
	{
        UpdateText ();

        if (GameObject.Find("AudioClick"))
        {
            audioClick = GameObject.Find("AudioClick").GetComponent<AudioSource>();
        }
        else
        {
            Debug.LogWarning("No `AudioClick` GameObject found!");
        }		
    }

    void OnEnable ()
    {
        UpdateStars ();
        UpdatePerfect50();
        UpdateLocked ();
    }

    void UpdateText ()
    {
        text.text = details.levelNr.ToString ();
    }

    void UpdateStars ()
    {
        // stars needs at least three entries; a count of 2 shows the first two and hides the
        // third.
        int starsNr = MyUtils.GetStars(packNr, details.levelNr);

        if (starsNr > 0)
        {
            stars[0].SetActive(true);
        }
        else
        {
            stars[0].SetActive(false);
        }

        if (starsNr > 1)
        {
            stars[1].SetActive(true);
        }
        else
        {
            stars[1].SetActive(false);
        }

        if (starsNr > 2)
        {
            stars[2].SetActive(true);
        }
        else
        {
            stars[2].SetActive(false);
        }
    }

    void UpdatePerfect50()
    {
        perfect50.SetActive(MyUtils.IsPerfect50(packNr, details.levelNr));
    }

    void UpdateLocked ()
    {
        Button b = GetComponent<Button> ();

        // Level 1 is always open; any other level unlocks once the previous level in the same pack
        // has at least one star.
        if (details.levelNr == 1)
        {
            b.interactable = true;
        }
        else
        {
            int stars = MyUtils.GetStars (packNr, details.levelNr - 1);

            if (stars > 0)
            {
                b.interactable = true;
            }
            else
            {
                b.interactable = false;
            }
        }
    }

    public void OnClick ()
    {
        if (audioClick)
        {
            audioClick.Play();
        }

        LevelSelected levelSelected = GameManager.Instance.levelSelected.GetComponent<LevelSelected>();
        levelSelected.text.text = details.levelNr.ToString();

        GamePlay levelPlay = GameManager.Instance.levelPlay.GetComponent<GamePlay>();
        levelPlay.packNr = packNr;
        levelPlay.details = details;

        // Data is filled in before the screen is activated so the level-selected view shows the
        // right number when it appears.
        GameManager.Instance.levels.SetActive(false);
        GameManager.Instance.levelSelected.SetActive(true);
    }
}
