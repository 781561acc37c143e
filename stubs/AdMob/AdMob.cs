// Stand-in for the AdMob plug-in, an ad service that can't be had here: it prints that a banner shows.
using UnityEngine;

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
	public void ShowBanner() => Debug.Log("AdMob: banner shows");
}
