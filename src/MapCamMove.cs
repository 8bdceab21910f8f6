using UnityEngine;

/// <summary>
/// Keeps the map camera over the player.
/// </summary>
public class MapCamMove : MonoBehaviour {

    public Transform player;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;

    }
	
	// Update is called once per frame
	void LateUpdate ()
    {
        // Copies the player's ground position only, so the camera keeps its own height and rotation.
        // LateUpdate runs after the car has moved this frame.
        transform.position = new Vector3(player.position.x, transform.position.y, player.position.z);
    }
}
