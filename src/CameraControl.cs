/*
 * Follows the target at the height and depth offsets measured at Start, and copies its rotation
 * every LateUpdate.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
public Transform target;
private float zDistance;
private float yDistance;

	// Use this for initialization
	void Start () {
		zDistance=target.position.z-transform.position.z;
		yDistance=target.position.y-transform.position.y;
	}
	
	// Update is called once per frame
	void LateUpdate () {
			// Otherwise the offset is added instead: with zDistance 5, a target at z 10 and the
			// camera at z 12, the camera moves to z 15.
			if(target.position.z>transform.position.z)
			{
				// x always matches the target, so any x offset at Start is lost.
				transform.position = new Vector3(target.position.x,target.position.y-yDistance,target.position.z - zDistance);
			}
			else
			{
				transform.position = new Vector3(target.position.x,target.position.y-yDistance,target.position.z + zDistance);
			}
			transform.eulerAngles = target.eulerAngles;
	}
}
