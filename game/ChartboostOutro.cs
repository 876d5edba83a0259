/*
 * Shows a Chartboost interstitial on Android and then quits the application. The request waits
 * until the second Update: the first frame only sets m_bCallAd, and the next one requests the
 * interstitial and starts a three-second timer. m_bAdCalled keeps that from happening again. A
 * cached ad is shown, and then the timer, the finished event or the load-failure event calls
 * EndChartboost.
 */
using UnityEngine;
using System.Collections;

public class ChartboostOutro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
  
    public IEnumerator StartTimeout() {
        yield return new WaitForSeconds(3);
        EndChartboost();
    }
    
     /// <summary>
     /// Becomes true at the end of the first Update, so the request is made one frame later.
     /// </summary>
     bool m_bCallAd;
     bool m_bAdCalled;
	// Update is called once per frame
	void Update () {
        if( m_bCallAd == true && m_bAdCalled == false )
        {
            ChartBoostAndroid.cacheInterstitial();
            StartCoroutine(StartTimeout());
            m_bAdCalled = true;
        }
        m_bCallAd = true;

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

    public void EndChartboost()
    {
        Application.Quit();
    }
}
