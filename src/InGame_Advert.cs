/*
 * Shows an advert image on start; both buttons load LevelSelection, and Play Now first calls
 * AGameUtils.advertisement_URL_Open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGame_Advert : MonoBehaviour {

    public GameObject advertisementImage;

	void Start () {
        advertisementImage.SetActive(true);
	}
	
	public void advertisement_PlayNow()
    {
        AGameUtils.advertisement_URL_Open();
		Application.LoadLevel("LevelSelection");
    }

    public void advertisement_TryLater()
    {
		Application.LoadLevel("LevelSelection");
			
    }
}
