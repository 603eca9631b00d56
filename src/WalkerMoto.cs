using UnityEngine;

public class WalkerMoto : MonoBehaviour {
// In km/h.
public float Speed;

	void FixedUpdate () {
		// 0.27 turns km/h into metres per second, as in AnimControl.
		transform.position+=new Vector3(0,0,Speed*0.27f*Time.deltaTime);
	}
}
