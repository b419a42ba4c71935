// Stand-in for Easy Touch Controls' joystick and touch pad: each axis holds the value a finger sets (the example's `axis NAME[.y] VALUE` writes axisValue); a control switched off has no finger on it, so both axes read 0.
using UnityEngine;

[System.Serializable]
public class ETCAxis
{
	public float axisValue;
}

public class ETCControl : MonoBehaviour
{
	public ETCAxis axisX = new ETCAxis(), axisY = new ETCAxis();

	void OnDisable() { axisX.axisValue = axisY.axisValue = 0; }
}

public class ETCJoystick : ETCControl
{
}

public class ETCTouchPad : ETCControl
{
}
