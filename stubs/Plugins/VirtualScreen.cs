// Stand-in for the EasyTouch plugin's virtual screen: the joysticks lay themselves out in the real screen, so there is nothing to compute.
public class VirtualScreen {
	public static void ComputeVirtualScreen() {
	}
}
