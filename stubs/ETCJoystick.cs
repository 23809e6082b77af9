// Stand-in for Easy Touch Controls' joystick: the host sets each axis' value from typed commands.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}

public class ETCAxis
{
    public float axisValue;
}
