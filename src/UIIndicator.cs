using UnityEngine;

/// <summary>
/// Shows only the child whose index is the state.
/// </summary>
public class UIIndicator : MonoBehaviour {
	public int state;

	public void SetState(int state) {
		this.state = state;
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(i == state);
	}
}
