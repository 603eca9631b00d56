/*
 * While this object is enabled, each AdManager2.OnWait starts a coroutine that sets Ready back to
 * true twenty seconds later, so interstitial requests are accepted at most once per twenty
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class AdWaiter : MonoBehaviour {
	void OnEnable()
	{
		AdManager2.OnWait += new AdManager2.ActivatorEventHandler( Waiter );
	}
	
	void OnDisable()
	{
		AdManager2.OnWait -= new AdManager2.ActivatorEventHandler( Waiter );
	}
	
	void Waiter()
	{
		StartCoroutine(WaitAd());
	}
	
	IEnumerator WaitAd()
	{
		yield return new WaitForSeconds(20);
		AdManager2.Ready=true;
	}
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
		AdManager2.Ready=true;
	}
}
