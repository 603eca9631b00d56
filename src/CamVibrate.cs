/*
 * Shakes the camera while GlobalBike.PlayerIsOut is set, by raising and lowering field of view one
 * degree every tenth of a second.
 */
using UnityEngine;
using System.Collections;

public class CamVibrate : MonoBehaviour {

	private Camera cam;

	IEnumerator Vibrate()
	{
		while(true)
		{
			if(GlobalBike.PlayerIsOut)
			{
				cam.fieldOfView++;
				yield return new WaitForSeconds(0.1f);
				cam.fieldOfView--;
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				// Yielding here keeps the endless loop from freezing the frame.
				yield return new WaitForEndOfFrame();
			}
		}
	}

	void Start ()
	{
		cam = GetComponent<Camera>();
		// Clears the flag so each scene starts without shaking.
		GlobalBike.PlayerIsOut = false;
		StartCoroutine(Vibrate());
	}
}
