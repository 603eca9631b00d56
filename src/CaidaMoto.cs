using UnityEngine;

public class CaidaMoto : MonoBehaviour {
public Rigidbody rb;

void OnEnable()
{
	EventManager.OnDerrapin += 	new EventManager.ActivatorEventHandler(Tirala);
}

void OnDisable()
{
	EventManager.OnDerrapin -=	new EventManager.ActivatorEventHandler(Tirala);
}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Tirala()
	{
		// On a skid the player stops, and this object is detached so its old parent no longer
		// moves it.
		GlobalBike.PlayerID.Walker.Speed=0;
		gameObject.transform.parent=null;
		rb.isKinematic=false;
		// With isKinematic off, physics now drives the thrown bike.
		rb.AddForce(new Vector3(0,0,10));
	}
}
