using UnityEngine;

/// <summary>
/// Marks this object's position in the Scene view with a red sphere.
/// </summary>
public class DrawGizmo : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnDrawGizmos()
	{

		Gizmos.color = Color.red;
		// The sphere has radius 2 units and is drawn in the editor only, never in game.
		Gizmos.DrawSphere(this.transform.position, 2);
		
	}
}
