/*
 * Drives the rider Animator and spins both wheels each physics step, using the IDMoto component's
 * input flags, curve-zone flags and Walker.Speed.
 */
using UnityEngine;

public class AnimControl : MonoBehaviour {
public Animator Anim;
public Transform Wheel1;
public Transform Wheel2;

private IDMoto ID;

	// Use this for initialization
	void Start () {
	ID=gameObject.GetComponent<IDMoto>();
	}
	
	void FixedUpdate () {
	SetAnim();
	RotateWheels();
	}
	
	void RotateWheels()
	{
		// For example, Speed 100 gives 100*0.27/2.19 ≈ 12.33, and times 360 ≈ 4438 degrees per
		// second, which deltaTime scales to one physics step.
		float Delta=(ID.Walker.Speed*0.27f)/2.19f;
		Delta*=360;
		Wheel1.Rotate(0,0,Delta*Time.deltaTime);
		Wheel2.Rotate(0,0,Delta*Time.deltaTime);
	}
	
	void SetAnim ()
	{
		// The accelerate pose only shows when there is no steering input and no curve-zone flag;
		// otherwise it is cleared.
		if(ID.Inp.Acel && !ID.Inp.Der && !ID.Inp.Izq && !ID.Control.CentripetaDer && !ID.Control.CentripetaIzq)
		{
			Anim.SetBool("Acelerar",true);
		}
		else
		{
			Anim.SetBool("Acelerar",false);
		}
		if(ID.Inp.Frenar && !ID.Inp.Der && !ID.Inp.Izq && !ID.Control.CentripetaDer && !ID.Control.CentripetaIzq)
		{
			Anim.SetBool("Frenar",true);
		}
		else
		{
			Anim.SetBool("Frenar",false);
		}
		// && binds tighter than ||, so this is true whenever Der is pressed, or inside a
		// CentripetaIzq zone while Izq is not pressed.
		if(ID.Inp.Der || ID.Control.CentripetaIzq && !ID.Inp.Izq)
		{
			// Below speed 80 the slow lean is used and above it the fast lean, and the other one
			// is always cleared.
			if(ID.Walker.Speed<80)
			{
				Anim.SetBool("GSDer",true);
				Anim.SetBool("GFDer",false);
			}
			else
			{
				Anim.SetBool("GFDer",true);
				Anim.SetBool("GSDer",false);
			}
			
		}
		else
		{
			Anim.SetBool("GSDer",false);
			Anim.SetBool("GFDer",false);
		}
		if(ID.Inp.Izq || ID.Control.CentripetaDer && !ID.Inp.Der)
		{
			if(ID.Walker.Speed<80)
			{
				Anim.SetBool("GSIzq",true);
				Anim.SetBool("GFIzq",false);
			}
			else
			{
				Anim.SetBool("GFIzq",true);
				Anim.SetBool("GSIzq",false);
			}
		}
		else
		{
			Anim.SetBool("GSIzq",false);
			Anim.SetBool("GFIzq",false);
		}
	}
}
