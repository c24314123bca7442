/*
 * Each frame, Vector3.SmoothDamp eases the object's world position toward TargetPosition, arriving
 * in about TotalTime seconds. StartVelocity serves as the damper's running velocity and is
 * rewritten every frame.
 */
using UnityEngine;

public class SmoothInScript : MonoBehaviour 
{
	public Vector3 TargetPosition;
	public Vector3 StartVelocity;
	public float TotalTime;
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = Vector3.SmoothDamp(transform.position, TargetPosition, ref StartVelocity, TotalTime);
	}
}
