/*
 * Chooses one of two in-code sets of ad identifiers and store links and publishes it through
 * public static fields that other scripts can read. Awake saves an account key to PlayerPrefs
 * under "UserPref" and reads it back. It then hands the key to three switch methods, which copy
 * the ad ids, the store links and the ad links. A key matching neither case leaves the statics as
 * they were. Because the fields are static, they keep their values across scene loads, and each
 * new instance's Awake assigns them again.
 */
using UnityEngine;

public class UserPreferences : MonoBehaviour {

    /// <summary>
    /// Shared outputs. They keep their initial values until Awake of an instance of this class has
    /// run, so readers must run after it.
    /// </summary>
    public static string unityGameId = string.Empty;
    public static string admobBannerId = string.Empty;
    public static string admobInterstitialId = string.Empty;
    public static string adcolonyAppId = string.Empty;
    public static string adcolonyZoneId = string.Empty;
    public static string moreAppsLink = string.Empty;
    public static string rateUsLink = string.Empty;
    public static string ad1Link = string.Empty;
    public static string ad2Link = string.Empty;
    public static string ad3Link = string.Empty;
    public static string ad4Link = string.Empty;

    // Ad Ids for Privelin
    private string unityGameId_Privelin="YOUR_UNITY_GAME_ID";
    private string admobBannerId_Privelin = "YOUR_ADMOB_BANNER_ID";              
    private string admobInterstitialId_Privelin = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string adcolonyAppId_Privelin = "YOUR_ADCOLONY_APP_ID"; 
    private string adColonyZoneId_Privelin = "YOUR_ADCOLONY_ZONE_ID";
    private string moreAppsLink_Privelin = "https://play.google.com/store/apps/developer?id=Example+Studio";
    private string rateUsLink_Privelin = "https://play.google.com/store/apps/details?id=com.example.app";
    private string ad1Link_Privelin=string.Empty;
    private string ad2Link_Privelin=string.Empty;
    private string ad3Link_Privelin=string.Empty;
    private string ad4Link_Privelin=string.Empty;


    // Ad Ids for Galvodex
    private string unityGameId_Galvodex = string.Empty;
    private string admobBannerId_Galvodex = string.Empty;
    private string admobInterstitialId_Galvodex = string.Empty;
    private string adcolonyAppId_Galvodex = string.Empty;
    private string adColonyZoneId_Galvodex = string.Empty;
    private string moreAppsLink_Galvodex = string.Empty;
    private string rateUsLink_Galvodex = string.Empty;
    private string ad1Link_Galvodex = string.Empty;
    private string ad2Link_Galvodex = string.Empty;
    private string ad3Link_Galvodex = string.Empty;
    private string ad4Link_Galvodex = string.Empty;


    void Awake()
    {
        // The account is hard-coded and saved before being read back, so the switches below always
        // receive "Privelin" here.
        SetUserPreferences("Privelin");
        // Each Set call reads the key from PlayerPrefs again rather than reusing one value; all
        // three get the same key because nothing writes it in between.
        SetAdIds(GetUserPreferences());
        SetStoreLinks(GetUserPreferences());
        SetAdLinks(GetUserPreferences());
    }

    void SetUserPreferences(string _user)
    {
        // The key persists in PlayerPrefs across sessions, though every Awake overwrites it.
        PlayerPrefs.SetString("UserPref", _user);
    }

    string GetUserPreferences()
    {
        return PlayerPrefs.GetString("UserPref", string.Empty);
    }

    void SetAdIds(string _userPref)
    {
        // Matching is exact and case-sensitive. Only the two account keys select a set; this
        // switch covers the ad network ids.
        switch (_userPref)
        {
            case "Privelin":
                unityGameId = unityGameId_Privelin;
                admobBannerId = admobBannerId_Privelin;
                admobInterstitialId = admobInterstitialId_Privelin;
                adcolonyAppId = adcolonyAppId_Privelin;
                adcolonyZoneId = adColonyZoneId_Privelin;
                break;
            case "Galvodex":
                unityGameId = unityGameId_Galvodex;
                admobBannerId = admobBannerId_Galvodex;
                admobInterstitialId = admobInterstitialId_Galvodex;
                adcolonyAppId = adcolonyAppId_Galvodex;
                adcolonyZoneId = adColonyZoneId_Galvodex;
                break;
        }
    }

    void SetStoreLinks(string _userPref)
    {
        // Only the two store links change here; ad ids and ad links are handled by the sibling
        // methods.
        switch (_userPref)
        {
            case "Privelin":
                moreAppsLink = moreAppsLink_Privelin;
                rateUsLink= rateUsLink_Privelin;
                break;
            case "Galvodex":
                moreAppsLink = moreAppsLink_Galvodex;
                rateUsLink = rateUsLink_Galvodex;
                break;
        }
       
    }

    void SetAdLinks(string _userPref)
    {
        // Copies the four ad link slots for the chosen account, in the same two-case pattern.
        switch (_userPref)
        {
            case "Privelin":
                ad1Link = ad1Link_Privelin;
                ad2Link = ad2Link_Privelin;
                ad3Link = ad3Link_Privelin;
                ad4Link = ad4Link_Privelin;
                break;

            case "Galvodex":
                ad1Link = ad1Link_Galvodex;
                ad2Link = ad2Link_Galvodex;
                ad3Link = ad3Link_Galvodex;
                ad4Link = ad4Link_Galvodex;
                break;
        }
    }
}
