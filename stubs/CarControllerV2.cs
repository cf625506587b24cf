// Stand-in for the truck's car-controller asset, which can't be had: only the two inputs that gruzdistance
// zeroes at game over, on the truck's own controller.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
    public float motorInput, steerInput;
}
