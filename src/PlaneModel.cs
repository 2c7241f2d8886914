using UnityEngine;

public class PlaneModel : MonoBehaviour {
	// One model per plane type.
	public GameObject[] models;

	public int modelCount {
		get { return models.Length; }
	}

	// Shows only the model of index; animate plays its clip if it has one.
	public void SetModel(int index, bool animate) {
		for (int i = 0; i < models.Length; i++) {
			models[i].SetActive(i == index);
		}
		if (animate) {
			UIAnimationClip clip = models[index].GetComponent<UIAnimationClip>();
			if (clip != null) {
				clip.Play();
			}
		}
	}
}
