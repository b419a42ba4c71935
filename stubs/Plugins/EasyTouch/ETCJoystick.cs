// Stand-in for Easy Touch Controls' joystick and touch pad: each axis holds the value a finger sets (the example's `axis NAME[.y] VALUE` writes axisValue).
using UnityEngine;

[System.Serializable]
public class ETCAxis
{
	public float axisValue;
}

public class ETCJoystick : MonoBehaviour
{
	public ETCAxis axisX = new ETCAxis(), axisY = new ETCAxis();
}

public class ETCTouchPad : MonoBehaviour
{
	public ETCAxis axisX = new ETCAxis(), axisY = new ETCAxis();
}
