using UnityEngine;

/// <summary>
/// Store links shared by the screens: app_1 to app_4 open the four promoted apps and
/// advertisement_URL_Open opens the developer's page.
/// </summary>
public static class AGameUtils
{
    public static void app_1()
    {
        Application.OpenURL(UserPreferences.ad1Link);
    }

    public static void app_2()
    {
        Application.OpenURL(UserPreferences.ad2Link);
    }

    public static void app_3()
    {
        Application.OpenURL(UserPreferences.ad3Link);
    }

    public static void app_4()
    {
        Application.OpenURL(UserPreferences.ad4Link);
    }

    public static void advertisement_URL_Open()
    {
        Application.OpenURL(UserPreferences.moreAppsLink);
    }
}
