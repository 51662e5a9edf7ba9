/*
 * Counts down a per-level time limit, shows it as minutes and seconds, and ends the game with a
 * time-up result once it runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerPerLevel : MonoBehaviour
{
    private float TimerForMinutes;
    private float TimerForSeconds;
    public float time;
    public Text TimerMinutesText;
    public static float time_remaining;
    private int LevelID;

    void Start()
    {
        LevelID = PlayerPrefs.GetInt("LevelId");
        time_remaining = 0.0f;
        // Levels 1 to 15 get fixed limits in seconds; other levels keep the inspector value of
        // time.
        if (LevelID == 1) { time = 130f; }
        if (LevelID == 2) { time = 200f; }
        if (LevelID == 3) { time = 210f; }
        if (LevelID == 4) { time = 250f; }
        if (LevelID == 5) { time = 260f; }
        if (LevelID == 6) { time = 300f; }
        if (LevelID == 7) { time = 320f; }
        if (LevelID == 8) { time = 350f; }
        if (LevelID == 9) { time = 400f; }
        if (LevelID == 10) { time = 450f; }
        if (LevelID == 11) { time = 480f; }
        if (LevelID == 12) { time = 500f; }
        if (LevelID == 13) { time = 520f; }
        if (LevelID == 14) { time = 550f; }
        if (LevelID == 15) { time = 600f; }
    }

    void Update()
    {
        if (time > 0.4f)
        {
            time -= Time.deltaTime;
            // Example: 130 s gives floor(130/60)=2 and floor(130%60)=10, shown as "02:10".
            TimerForMinutes = Mathf.Floor(time / 60f);
            TimerForSeconds = Mathf.Floor(time % 60f);
            TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
        }
        else if (time < 0.5)
        {
            // Reached once time is 0.4 or less, which always passes this 0.5 test too, so GameOver
            // is called each frame from then on until the scene changes.
            GameOver();
        }
    }

    public void GameOver()
    {
        PlayerPrefs.SetString("GameOver", "Time'sUp");
        Application.LoadLevel("GameOver");
    }
}
