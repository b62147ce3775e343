/*
 * Holds the game's screen objects for other scripts; Awake makes the latest woken instance the
 * static Instance they read.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public GameObject home;
    public GameObject levels;
    public GameObject levelSelected;
    public GameObject levelPlay;
    public GameObject gamePlay;
    public GameObject inAppPurchase;
    public GameObject exitPanel;

    private void Awake()
    {
        Instance = this;
    }
}
