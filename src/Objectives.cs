/*
 * Runs a level's start and end. At start it reads the saved level number from PlayerPrefs, places
 * the player at the first spawn transform and shows that level's objective text. During play,
 * touching a trigger tagged for completion or dropping to zero health starts a delayed coroutine.
 * That coroutine writes the outcome into PlayerPrefs and loads the results scene. Health is read
 * from the player's character component every frame, so the player object must carry that
 * component for the whole level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Objectives : MonoBehaviour {

    public GameObject player;
    public Text objectiveText;
    /// <summary>
    /// Spawn transforms. Only the first is used, and the array needs at least one entry or Start
    /// throws.
    /// </summary>
    public Transform[] player_position;

    public AudioSource audio_source;

    int levelno;

	// Use this for initialization
	void Start ()
    {
        levelno = PlayerPrefs.GetInt("LevelId");
        // Both position and rotation are copied, so the player starts facing the way the spawn
        // marker faces.
        player.transform.position = player_position[0].transform.position;
        player.gameObject.transform.eulerAngles=(player_position[0].transform.eulerAngles);

        Debug.Log("Player Health::" + player.gameObject.GetComponent<Invector.vCharacter>().currentHealth);

        // Levels 1 to 15 each set a fixed objective; any other level number leaves the text as
        // authored in the scene.
        if (PlayerPrefs.GetInt("LevelId") == 1) 
        { objectiveText.GetComponent<Text>().text = "Complete your basic army training and then move to advance training course"; }

        if (PlayerPrefs.GetInt("LevelId") == 2) 
        { objectiveText.GetComponent<Text>().text = "Complete all challenging hurdles. Earn your way to being a special force solider."; }

        if (PlayerPrefs.GetInt("LevelId") == 3) 
        { objectiveText.GetComponent<Text>().text = "Complete all boot camp solider training within time."; }

        if (PlayerPrefs.GetInt("LevelId") == 4) 
        { objectiveText.GetComponent<Text>().text = "Fullfil all challenging obstacle course exercises using extreme height jumping skills"; }

        if (PlayerPrefs.GetInt("LevelId") == 5) 
        { objectiveText.GetComponent<Text>().text = "In Advance level complete all track and reach on time with running and action skills."; }

        if (PlayerPrefs.GetInt ("LevelId") == 6) 
        { objectiveText.GetComponent<Text>().text = "Real military school obstacle course, carefull from pendulum obstacle"; }

        if(PlayerPrefs.GetInt ("LevelId") == 7)
        { objectiveText.GetComponent<Text> ().text = "Test your physical fitness and mental disciplinary level by playing and completing all obstacles." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 8)
        { objectiveText.GetComponent<Text> ().text = "Finish all military school obstacle.  Avoid yourself from mud." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 9)
        { objectiveText.GetComponent<Text> ().text = "Clear all obstacles and complete your training by climbing and crouching." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 10)
        { objectiveText.GetComponent<Text> ().text = "Test your physical fitness level and completing all obstacles." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 11)
        { objectiveText.GetComponent<Text> ().text = "In Advance level finish all track and reach on time with running and action skills." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 12)
        { objectiveText.GetComponent<Text> ().text = "Finish all military school obstacle. Avoid yourself from get killed by obstacles." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 13)
        { objectiveText.GetComponent<Text> ().text = "Clear all obstacles and complete your training by climbing and crouching." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 14)
        { objectiveText.GetComponent<Text> ().text = "Complete all challenging hurdles. Earn your way to being a special force solider." ;}
        
        if(PlayerPrefs.GetInt ("LevelId") == 15)
        { objectiveText.GetComponent<Text> ().text = "Fullfil all challenging obstacle course exercises using extreme height jumping skills" ;}
    }

    void OnTriggerEnter(Collider collider)
    {
        // Only the completion marker ends the level here; any other collider entering this trigger
        // is ignored.
        if (collider.gameObject.tag == "level_completed")
        {            
            StartCoroutine("LevelComplete");
        }
    }

    /// <summary>
    /// Waits 0.6 seconds, stores the result under the "GameOver" key, then loads the scene of that
    /// name.
    /// </summary>
    IEnumerator LevelComplete()
    {
            yield return new WaitForSeconds(0.6f);
            PlayerPrefs.SetString("GameOver", "LevelComplete");
            Application.LoadLevel("GameOver"); 
    }

    /// <summary>
    /// Same flow as LevelComplete, but with a 2 second wait and the fail result.
    /// </summary>
    IEnumerator GameFail()
    {
        yield return new WaitForSeconds(2.0f);
        PlayerPrefs.SetString("GameOver", "GameFail");
        Application.LoadLevel("GameOver");

    }

	// Update is called once per frame
    void Update()
    {
        if (player.gameObject.GetComponent<Invector.vCharacter>().currentHealth <= 0)
        {
            StartCoroutine(GameFail());
            // Raising health by one keeps this branch from starting another GameFail on the next
            // frame while the first one counts down its two seconds. At exactly 0 health the value
            // becomes 1, which is above the threshold.
            player.gameObject.GetComponent<Invector.vCharacter>().currentHealth += 1;
        }
        Debug.Log("Player Health in Update::" + player.gameObject.GetComponent<Invector.vCharacter>().currentHealth);
    
    }
}
