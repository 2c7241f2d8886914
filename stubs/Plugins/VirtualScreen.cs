// Stand-in for the EasyTouch plugin's virtual screen: the screen size the joysticks lay themselves out in.
using UnityEngine;

public class VirtualScreen {
	public static float width;
	public static float height;

	public static void ComputeVirtualScreen() {
		width = Screen.width;
		height = Screen.height;
	}
}
