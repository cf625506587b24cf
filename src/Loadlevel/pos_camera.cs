using UnityEngine;


public class pos_camera : MonoBehaviour {

	public pos_camera()
	{
	}
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
	
	}}
