/*
 * Keeps its GameObject alive across scene loads; the other members hold no logic besides a
 * 20-second wait.
 */
using UnityEngine;
using System.Collections;

public class AdTricks : MonoBehaviour {

	void OnEnable()
	{

	}
	
	void OnDisable()
	{

	}
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	IEnumerator WaitToInterstitial()
	{
		yield return new WaitForSeconds(20);
	}

	void PreLoadInterstitial()
	{
	}
}
