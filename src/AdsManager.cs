/*
 * Keeps one ad manager alive across scene loads and starts the ad SDK once, on wake.
 * ShowFullScreenAds then shows the "default" interstitial on request.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it stays true for the whole process; any later copy destroys itself in Awake
    /// before it can start the SDK again.
    /// </summary>
    private static bool instanceFound = false;
    bool isFirstTime = true;

    public static AdsManager Instance { get; private set; }

    void Awake()
    {

        if (instanceFound)
        {
            Destroy(this.gameObject);
            return;
        }


        instanceFound = true;

        DontDestroyOnLoad(this);

        if (Instance == null)
        {
            Instance = this;
        }

        InitHeyzap();
    }

    void Update()
    {

    }

    public void InitHeyzap()
    {
        Debug.Log("  Heyzap Init  ");
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
    }


    public void ShowFullScreenAds()
    {

        if (Instance != null)
        {
            Debug.Log("   SHIWHSHSHSH    ");
            HZInterstitialAd.show("default");
        }

    }




}
