// Stand-in for the ad service: ready without a scene object, it shows no ad and only says that one was asked for.
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instanse = new AdsManager ();

	public void showAd ()
	{
		Engine.Say ("ad asked for (none shown)");
	}
}
