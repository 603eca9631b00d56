using UnityEngine;

[ExecuteInEditMode]
public class ConstructPath : MonoBehaviour {
public Transform[] Points;
public Transform[] Positions;
public bool Work;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs in the editor: ticking Work snaps each Point onto the matching Position once.
		// Positions must be at least as long as Points.
		if(Work)
		{
			for (int i=0;i<Points.Length;i++)
			{
				Points[i].position=Positions[i].position;
			}
			Work=false;
		}
	}
}
