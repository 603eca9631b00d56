using UnityEngine;

/// <summary>
/// Names a bike and holds its parts: Id 0 is the player's bike, whose input comes from the
/// shared GlobalBike controls.
/// </summary>
public class IDMoto : MonoBehaviour {
public int Id;
public WalkerMoto Walker;
public InputMoto Inp = new InputMoto();
public ControlPlayer Control;

	void Awake () {
	Walker=gameObject.GetComponent<WalkerMoto>();
	Control=gameObject.GetComponent<ControlPlayer>();
	}
	
	void Update () {
		if(Id==0)
		{
			Inp.Acel=GlobalBike.Accel;
			Inp.Frenar=GlobalBike.Freno;
			Inp.Der=GlobalBike.Der;
			Inp.Izq=GlobalBike.Izq;
		}
	}
}
