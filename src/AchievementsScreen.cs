/*
 * Supplies a paged list of achievement buttons from the achievements controller, and opens an info
 * dialog with the achievement's title and description when an element is clicked. The controller
 * field is only set in Start, so paging calls made before Start would find it null. Start also
 * fills the medal summary with the medal count and the total number of achievements.
 */
using UnityEngine;

public class AchievementsScreen : PageDataProvider
{
	public PageController pageController;
	public MedalsInfo medalsInfo;
	
	AchievementsController achievementsController;
	
	// Use this for initialization
	void Start()
	{
		achievementsController = AchievementsController.Find();
		pageController.onElementClicked += OnElementClicked;
		medalsInfo.SetCount(achievementsController.medalCount, achievementsController.achievements.Length);
	}
	
	void OnElementClicked(PageController pageController, int index)
	{
		Achievement achievement = achievementsController.achievements[index];
		InfoDialog.Show(achievement.title, achievement.description);
	}
	
	public override void SetElementWithIndex(UIElement element, int index)
	{
		UIButton button = (UIButton)element;
		// Slots past the last achievement are disabled. For example, with 10 achievements, index
		// 10 and above give a disabled button.
		if (index < achievementsController.achievements.Length)
		{
			button.disable = false;
			Achievement achievement = achievementsController.achievements[index];
			UIAchievementButtonView view = (UIAchievementButtonView)button.view;
			// Completed achievements show their title and icon, while unfinished ones show only
			// their progress.
			if (achievement.completed)
			{
				view.SetComplete(achievement.title, achievement.icon);
			}
			else
			{
				view.SetProgress(achievement.progress);
			}
		}
		else
		{
			button.disable = true;
		}
	}
	
	public override int GetElementCount()
	{
		return achievementsController.achievements.Length;
	}
	
	public void Show()
	{
		pageController.Show();
	}
}
