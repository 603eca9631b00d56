/*
 * Gates interstitial requests with a static Ready flag: a call while Ready clears it and raises
 * OnWait.
 */
using UnityEngine;

public static class AdManager2
{
	public static bool Ready=true;
    public delegate void ActivatorEventHandler();
	public static event ActivatorEventHandler OnWait;
	
	public static void ShowInterstitial()
	{
		if(Ready)
		{
			Ready=false;
			if(OnWait!=null)
				OnWait();
		}
	}
}
