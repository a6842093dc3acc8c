// Stand-in of the Unity Ads service: no ad network, an ad shown is only counted and printed.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static int shown;

    public static void Initialize(string gameId, bool testMode)
    {
    }

    public static void Show()
    {
        shown++;
        Debug.Log("Advertisement shown");
    }
}
