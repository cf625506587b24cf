/*
 * Runs the fail-and-restart flow for the truck this is attached to, using raycasts from the main
 * camera on each mouse release. A hit on restart_object reloads the scene matching
 * Menu_global.Level1_status_game, and a hit on restart_obackmenu loads the menu. When the truck
 * drops below a height of -60 before Finish.Finish_LEVEL is set, pause_game_over becomes 1. Half a
 * second later the truck's inputs are zeroed, the game-over button is shown and the mobile GUI is
 * hidden. Start clears the shared static flags so each loaded level begins in play.
 */
using UnityEngine;


public class gruzdistance : MonoBehaviour {
    /// <summary>
    /// Shared game-over state: 0 while playing, 1 once the truck has fallen. The restart clicks
    /// below set it back to 0.
    /// </summary>
    public static int pause_game_over;
	public RaycastHit hit;
    public GameObject restart_object;
	public GameObject restart_object_image;
	public GameObject restart_obackmenu;
	public GameObject MOBILE_GUI;
	public GameObject TRUCK_ACTIVE;
    private CarControllerV2 carController;
    private GameObject _GameManager;
    public GameObject GUIMOBILE;
	public int FINISH_LEVEL;
		public GameObject  FINISH_LEVEL_OBJECT;
	public GameObject Object_Col;
	/// <summary>
	/// Seconds since pause_game_over became 1. It only grows while below 0.5, so it sets the delay
	/// before the game-over screen appears.
	/// </summary>
	public float timer = 0f;
	public GameObject TRUCK_COLLIDER;
    public GameObject BUTTON_GM_ACTIVE;
	public bool canControl = true;


/// <summary>
/// Set to false at game over. It is static, so other scripts can read it without a reference to
/// this component.
/// </summary>
public static bool Car_control = true;


	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so without this reset a restarted
		// level would begin with the previous run's game-over and finish flags still set.
		pause_game_over = 0;
        Finish.Finish_LEVEL=0;
		Car_control = true;
		// The game-over branch in Update writes this controller's inputs. If the object has no
		// CarControllerV2, GetComponent returns null and that write throws.
		carController = GetComponent<CarControllerV2>();

	}
	
	
	// Update is called once per frame
	void Update () {

			// Each numbered block handles restart for one level. It fires only when the stored
			// level number matches and the ray hits restart_object. With Level1_status_game at 3,
			// only the block loading "level3" can fire.
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 1)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
					  BUTTON_GM_ACTIVE.SetActive(false);
						// Both flags are cleared before the load so the reloaded level starts
						// unpaused. The level number is written back unchanged so a later restart
						// picks the same scene.
						Application.LoadLevel("level1");
						Menu_global.Level1_status_game = 1;
						
					}
				}

			}


			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 2)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
					  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level2");
						Menu_global.Level1_status_game = 2;
						
					}
				}
				
			}
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 3)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                         GAME_PAUSED.PAUSED_GAME = 0;
						  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level3");
						Menu_global.Level1_status_game = 3;
						
					}
				}
				
			}
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 4)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
					  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level4");
						Menu_global.Level1_status_game = 4;
						
					}
				}
				
			}
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 5)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
						  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level5");
						Menu_global.Level1_status_game = 5;
						
					}
				}
				
			}
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 6)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
						BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level6");
						Menu_global.Level1_status_game = 6;
						
					}
				}
				
			}
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 7)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        	GAME_PAUSED.PAUSED_GAME = 0;
						BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level7");
						Menu_global.Level1_status_game = 7;
						
					}
				}
				
			}
			if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 8)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
					  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level8");
						Menu_global.Level1_status_game = 8;
						
					}
				}
				
			}
			
		if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game== 9)
		{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
						  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level9");
						Menu_global.Level1_status_game = 9;
						
					}
				}
				
			}
			
			
				if (Input.GetMouseButtonUp(0) && Menu_global.Level1_status_game == 10)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.gameObject == restart_object)
					{
						pause_game_over = 0;
                        GAME_PAUSED.PAUSED_GAME = 0;
					  BUTTON_GM_ACTIVE.SetActive(false);
						Application.LoadLevel("level10");
						Menu_global.Level1_status_game = 10;
						
					}
				}
				
			}
			
			
			
			

		// The back-to-menu check runs on every click, whatever the level number, using its own
		// raycast.
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			if (Physics.Raycast (ray, out hit))
			{
				if(hit.collider.gameObject == restart_obackmenu)
				{
					Application.LoadLevel("menu");
				}
			}

		}

		if (pause_game_over == 0)
		{
           BUTTON_GM_ACTIVE.SetActive(false);
		}

		if (pause_game_over == 1 && timer <0.5f)
		{
			timer +=Time.deltaTime;
		}
		
		// After the half-second delay this branch repeats every frame. It keeps motor and steer at
		// zero so the truck stops responding, and keeps the GUI swapped.
		if (pause_game_over == 1 && timer >=0.5f)
		{
			Car_control = false;
            carController.motorInput = 0;
            carController.steerInput = 0;
            BUTTON_GM_ACTIVE.SetActive(true);
            GAME_PAUSED.PAUSED_GAME = 0;
            MOBILE_GUI.SetActive(false);
		}


	// Falling only counts before the finish flag is set. The test -y > 60 means y is below -60: at
	// y = -61 it reads 61 > 60 and game over starts, at y = -60 it does not.
	if (Finish.Finish_LEVEL == 0)
		{
			if (-transform.position.y > 60)
			{
			  pause_game_over = 1;
			}
		}


			}

}
