/*
 * Write-only setters pass a description and an image to the label and image view.
 */
using UnityEngine;

public class ObjectiveInfo : UIController {
	public UIView imageView;
	public UIText descriptionLabel;
	
	public string description {
		set { descriptionLabel.text = value; }
	}
	
	public Texture image {
		set { imageView.texture = value; }
	} 
}
