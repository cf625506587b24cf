using UnityEngine;


public class shadows : MonoBehaviour {

    public Transform entity;
    public float rotateX;


	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		var currentPos = entity.position;
		// Follows the entity horizontally at a fixed height of -1.9.
		currentPos.y = -1.9f;
		transform.position = currentPos;
		var currentRot = entity.rotation;
        // Keeps only the yaw before the extra X tilt.
        currentRot.x = 0;
        currentRot.z = 0;
		transform.rotation = currentRot;
        transform.Rotate(Vector3.right, rotateX);
	}
}
