using UnityEngine;

/// <summary>
/// Escape pauses and resumes the game. While paused, Time.timeScale is 0.
/// </summary>
public class GamePlayManager : MonoBehaviour {

    /// <summary>
    /// Static, so Weapon01 and the DLAS log read it without a reference. Start sets it back to
    /// false, so a reloaded scene begins unpaused.
    /// </summary>
    public static bool gamePause = false;

    void Start () {
        gamePause = false;
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gamePause = !gamePause;
            if (gamePause)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }
    }
}
