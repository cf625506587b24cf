using UnityEngine;

public class Menu_global : MonoBehaviour {
    public static int Level1_status_game;
}
