/*
 * Sets the curve-zone and contact flags on the parent's IDMoto.Control from trigger contacts with
 * tagged colliders.
 */
using UnityEngine;

public class CollisionDetector : MonoBehaviour {
public IDMoto ID;

	// Use this for initialization
	void Start () {
	// The parent must carry IDMoto, because the next lines use it directly.
	ID=transform.parent.gameObject.GetComponent<IDMoto>();
	ID.Control.CentripetaIzq=false;
	ID.Control.CentripetaDer=false;
	}
	
	void OnTriggerStay (Collider other) {
		// Each physics step inside the zone sets the flag again, and only OnTriggerExit clears it.
		if(other.tag=="CentripetaIzq")
		{
			ID.Control.CentripetaIzq=true;
		}
		if(other.tag=="CentripetaDer")
		{
			ID.Control.CentripetaDer=true;
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(other.tag=="CentripetaIzq")
		{
			ID.Control.CentripetaIzq=false;
		}
		if(other.tag=="CentripetaDer")
		{
			ID.Control.CentripetaDer=false;
		}
		// isCol becomes true on entering a Player-tagged collider and false on leaving one.
		if(other.tag=="Player")
		{
			ID.Control.isCol=false;
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag=="Player")
		{
			ID.Control.isCol=true;
		}
	}
}
