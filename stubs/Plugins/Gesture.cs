// Stand-in for the EasyTouch touch plugin's gesture argument: the game's handlers read none of its fields.
public class Gesture {
}
