/*
 * Turns a left-click on a level button into a level load: a ray from the main camera picks the
 * button, and its index plus one is both stored and used to name the level.
 */
using UnityEngine;

public class Menu_global : MonoBehaviour {
    public static int Level1_status_game;
    RaycastHit hit;
    public GameObject[] levels;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				for (int i = 0; i < levels.Length; i++)
				{
					if (hit.collider.gameObject == levels[i])
					{
						Level1_status_game = i + 1;
						Application.LoadLevel("level" + (i + 1));
					}
				}
			}
		}
	}
}
