// Stand-in for the joystick asset's VariableJoystick: the type alone, as no script calls it.
using UnityEngine;

public class VariableJoystick : MonoBehaviour { }
