/*
 * Writes a plane's name and its armor, speed and attack figures into four text fields, converting
 * the numbers with their default string form.
 */
using UnityEngine;

public class PlaneParams : MonoBehaviour {
	public UIText nameText;
	public UIText armorText;
	public UIText speedText;
	public UIText attackText;

	public void SetParams(string name, float armor, float speed, float attack) {
		nameText.text = name;
		armorText.text = armor.ToString();
		speedText.text = speed.ToString();
		attackText.text = attack.ToString();
	}
}
