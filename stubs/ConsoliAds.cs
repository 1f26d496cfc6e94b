// Stand-in for the ad service: it prints what it would do. No ad is ever watched or rewarded.
using UnityEngine;

public class ConsoliAds {

	public static ConsoliAds Instance = new ConsoliAds ();

	public void HideBanner () {
		Debug.Log ("ads: hide banner");
	}

	public void ShowBanner () {
		Debug.Log ("ads: show banner");
	}

	public void ShowAd (int sequence) {
		Debug.Log ("ads: show ad " + sequence);
	}

	public void LogScreen (string screen) {
		Debug.Log ("ads: screen " + screen);
	}

	public string MoreFunURL () {
		return "market://search?q=pub:more-games";
	}

	public string RateUsURL () {
		return "market://details?id=car.parking";
	}
}
