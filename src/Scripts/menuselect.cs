/*
 * Toggles a pause overlay with Escape. When pausea is 1, game time freezes and this object's
 * renderer is shown; when it is 0, time runs normally and the renderer is hidden. While paused,
 * clicking pause1 loads the "Menu" scene and clicking pause2 resumes.
 */
using UnityEngine;

public class menuselect : MonoBehaviour {
    RaycastHit hit;
    public GameObject pause1;
    public GameObject pause2;
    public int pausea;
	// Use this for initialization
	void Start () {
      
	}

	// Update is called once per frame
	void Update () {
	  
        
        if (pausea == 0)
        {

            Time.timeScale = 1;
            renderer.enabled = false;
        }
        if (pausea == 1)
        {
            
            Time.timeScale = 0;
            renderer.enabled = true;


            if (Input.GetMouseButtonUp(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == pause1)
                    {
                        Application.LoadLevel("Menu");
                    }
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == pause2)
                    {
                        pausea = 0;

                    }
                }
            }
            
        }
        

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Maps 0 to 1 and 1 to 0. The branches above have already run this frame, so the new
            // state takes effect on the next frame.
            pausea = -pausea + 1;
            
        }

        
	}
}
