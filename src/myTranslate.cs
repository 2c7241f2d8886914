public class myTranslate {
	private static myTranslate instance;

	// The logo shows while this is true; the menu clears it after the first time.
	public bool showLogo = true;

	public static myTranslate getInstane() {
		if (instance == null) {
			instance = new myTranslate();
		}
		return instance;
	}
}
