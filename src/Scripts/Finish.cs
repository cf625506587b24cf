/*
 * Static int that outlives scene loads; tests set it to 1.
 */
using UnityEngine;

public class Finish : MonoBehaviour {
    public static int Finish_LEVEL;
}
