/*
 * Activates the child of levels at the position of the saved LevelId (LevelId 3 shows child index
 * 2); LevelComplete later saves "LevelComplete" and the remaining time, then loads GameOver.
 */
using System.Collections;
using UnityEngine;

[DefaultExecutionOrder(-1)]
public class GameplayController2 : MonoBehaviour {

    int levelno;
    public GameObject levels;
    public TimerPerLevel time_counter;
  


	void Start () {

        levelno = PlayerPrefs.GetInt("LevelId");
        levels.transform.GetChild(levelno-1).gameObject.SetActive(true);
        Time.timeScale = 1;
    }

    IEnumerator LevelComplete(float time)
    {
        yield return new WaitForSeconds(time);
        PlayerPrefs.SetString("GameOver","LevelComplete");
        TimerPerLevel.time_remaining = time_counter.time;
        Application.LoadLevel("GameOver");
    }
   
	


}
