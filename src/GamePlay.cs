using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public enum GamePlayType { Normal, Pulse, Spin, Endurance, Arcade }

    /// <summary>
    /// The play screen starts hidden, so its Awake has not run when the menus first ask; this is
    /// the GamePlay on GameManager's play screen.
    /// </summary>
    public static GamePlay Instance { get { return GameManager.Instance.levelPlay.GetComponent<GamePlay>(); } }

    public GamePlayType GameType = GamePlayType.Normal;
    public bool BackFromShop;

    // One entry a level pack, each of 20 levels.
    public GameObject[] levelsPacks;

    public int packNr;
    public LevelDetails details;
}
