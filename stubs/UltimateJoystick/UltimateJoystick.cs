// Stand-in for the on-screen joystick asset: it keeps the axes of each named stick, which the host
// (the example, the tests) moves with SetAxes as a thumb would.
using System.Collections.Generic;

public class UltimateJoystick {

	static Dictionary<string, float[]> axes = new Dictionary<string, float[]> (); // Os eixos de cada analógico, pelo nome.

	public static float GetHorizontalAxis (string joystickName) {
		return axes.ContainsKey (joystickName) ? axes [joystickName] [0] : 0; // Zero para um analógico nunca mexido.
	}

	public static float GetVerticalAxis (string joystickName) {
		return axes.ContainsKey (joystickName) ? axes [joystickName] [1] : 0;
	}

	public static void SetAxes (string joystickName, float horizontal, float vertical) {
		axes [joystickName] = new float[] { horizontal, vertical };
	}
}
