using UnityEngine;

/// <summary>
/// Orbits this object around the taxi about the world up axis, Speed degrees per second.
/// </summary>
public class CameraRotateAround : MonoBehaviour 
{

	public GameObject Taxi;
	public int Speed;

	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

		// Falls back to the object tagged Player when no taxi is assigned.
		if (!Taxi) 
		{
			Taxi = GameObject.FindGameObjectWithTag("Player");
		}

		transform.RotateAround(Taxi.transform.position, Vector3.up, Time.deltaTime * Speed);

	}
}
