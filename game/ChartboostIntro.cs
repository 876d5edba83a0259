/*
 * Shows a Chartboost interstitial on Android and then loads the scene named in m_szSceneToGo.
 * Start initialises the SDK with the Android ID and signature, requests an interstitial and starts
 * a three-second timer. Update shows the ad as soon as one is cached. Whichever comes first (the
 * timer, the finished event or the load-failure event) calls EndChartboost to leave.
 */
using UnityEngine;
using System.Collections;

public class ChartboostIntro : MonoBehaviour {
	public string androidID;
	public string androidSignature;
	public string iOSID;
	public string iOSSignature;

	public string m_szSceneToGo;
	
	// Use this for initialization
	void Start () {
        ChartBoostAndroid.init(androidID, androidSignature);
        ChartBoostAndroid.cacheInterstitial();
	    StartCoroutine(StartTimeout());
	}
  
    public IEnumerator StartTimeout() {
        yield return new WaitForSeconds(3);
        EndChartboost();
    }
    
	// Update is called once per frame
	void Update () {
        if (ChartBoostAndroid.hasCachedInterstitial())
            ChartBoostAndroid.showInterstitial();
	}
    
    void OnEnable()
    {
        ChartBoostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
        ChartBoostAndroidManager.didFailToLoadInterstitialEvent += didFailToLoadInterstitialEvent;
    }
    
    
    void OnDisable()
    {
        // Be sure to always unsubscribe from the events or you will have a memory leak
        ChartBoostAndroidManager.didFinishInterstitialEvent -= didFinishInterstitialEvent;
        ChartBoostAndroidManager.didFailToLoadInterstitialEvent -= didFailToLoadInterstitialEvent;
    }

    public void didFinishInterstitialEvent(string param) {
        EndChartboost();
    }
    public void didFailToLoadInterstitialEvent() {
        EndChartboost();
    }
    public void didFailToLoadInterstitialEventIOS(string param) {
        EndChartboost();
    }

    /// <summary>
    /// The timer and both subscribed events end here, so the next scene always comes from
    /// m_szSceneToGo as set on the component.
    /// </summary>
    public void EndChartboost()
    {
        Application.LoadLevel(m_szSceneToGo);
    }
}
