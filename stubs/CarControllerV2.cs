// Stand-in for the truck's car-controller asset, which can't be had: only the two inputs that gruzdistance
// zeroes at game over. Static, as gruzdistance reaches them through the type's name.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
    public static float motorInput, steerInput;
}
