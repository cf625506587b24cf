/*
 * Only a static int, kept across scene loads, with no behaviour.
 */
using UnityEngine;

public class GAME_PAUSED : MonoBehaviour {
    public static int PAUSED_GAME;
}
