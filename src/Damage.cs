/// <summary>
/// A hit's amount and its dealer's id, used to credit the kill.
/// </summary>
public class Damage {
	public int owner;
	public float amount;

	public Damage(int owner, float amount) {
		this.owner = owner;
		this.amount = amount;
	}
}
