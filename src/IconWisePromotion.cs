/*
 * Fills five icon slots (children 1 to 5; child 0 is untouched) with distinct random promotion
 * sprites from Resources and reshuffles them every five seconds. A clicked icon opens the Play
 * Store page mapped from its sprite's name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IconWisePromotion : MonoBehaviour {

    string iconPath = "GFX/Privelin/GamesPromotion/Icons/Icon";
    int[] iconIds = new int[5];

	void Start () {
        StartCoroutine(LoadIcons());
	}

    IEnumerator LoadIcons()
    {
        yield return new WaitForSeconds(0f);
        SetIconIds();
        for (int i = 1; i <= iconIds.Length; i++)
        {
            transform.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>(iconPath + iconIds[i - 1]);
        }
        yield return new WaitForSeconds(5f);
        // Starting a new coroutine re-runs the load, giving a reshuffle every 5 seconds while the
        // object stays active.
        StartCoroutine(LoadIcons());
    }

    void SetIconIds()
    {
        for (int i = 0; i < iconIds.Length; i++)
        {
            // The integer overload excludes the maximum, so ids run from 1 to 11, one for each
            // Icon1 to Icon11 case below.
            iconIds[i] = Random.Range(1, 12);
        }
        if (IsDuplicateEntryFound())
        {
            // Redraws all five until they are distinct; with 11 ids for 5 slots, about one draw in
            // three has no repeat.
            SetIconIds();
        }
    }

    bool IsDuplicateEntryFound()
    {
        for (int i = 0; i < iconIds.Length; i++)
        {
            // j + 1 runs from i + 1 to the last index, so each pair is compared once.
            for (int j = i; j < iconIds.Length - 1; j++)
            {
                if (iconIds[i] == iconIds[j + 1])
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void OnButtonClick(Button _button)
    {
        string url = "https://play.google.com/store/apps/details?id=" + GetIconBundleId(_button.GetComponent<Image>().sprite);
        Application.OpenURL(url);
    }

    string GetIconBundleId(Sprite _sprite)
    {
        // Sprites loaded from Resources carry their asset name, "Icon" plus the id; an unmatched
        // name yields an empty id and a bare store URL.
        switch (_sprite.name)
        {
            case "Icon1":
                return "com.example.promo.app1";
            case "Icon2":
                return "com.example.promo.app2";
            case "Icon3":
                return "com.example.promo.app3";
            case "Icon4":
                return "com.example.promo.app4";
            case "Icon5":
                return "com.example.promo.app5";
            case "Icon6":
                return "com.example.promo.app6";
            case "Icon7":
                return "com.example.promo.app7";
            case "Icon8":
                return "com.example.promo.app8";
            case "Icon9":
                return "com.example.promo.app9";
            case "Icon10":
                return "com.example.promo.app10";
            case "Icon11":
                return "com.example.promo.app11";
            default:
                return string.Empty;
        }
    }
}
