/*
 * Queues achievement messages so only one dialog shows at a time: ShowDialog enqueues while the
 * dialog is shown, and each onHidden shows the next queued text in arrival order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementDialogController : MonoBehaviour{
	public AchievementDialog achievementDialog;
	public Queue<string> queue = new Queue<string>();
	
	void Start(){
		achievementDialog.onHidden += OnDialogHidden;
	}
	
	void OnDialogHidden(AchievementDialog dialog){
		if(queue.Count > 0){
			achievementDialog.text = queue.Dequeue();
			achievementDialog.Show();
		}
	}
	
	public void ShowDialog(string text){
		if(achievementDialog.show){
			queue.Enqueue(text);
		} else {
			achievementDialog.text = text;
			achievementDialog.Show();
		}
	}
}
