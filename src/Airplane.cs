/// <summary>
/// A Target with nothing added; the player's spawned plane is looked up and cast by this type.
/// </summary>
public class Airplane : Target {
}
