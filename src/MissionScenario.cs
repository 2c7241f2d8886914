/*
 * Runs a single mission. On Start it wires the pause menu to the HUD, subscribes to the mission's
 * completion and failure events and to the player spawner, and shows the objective screen, whose
 * start event unpauses the scenario timer and spawns the player. Every end condition goes through
 * FinishMission. A win ends the mission at once and shows statistics after a delay, while a loss
 * or player death instead schedules a revival prompt that can respawn the player, open the shop,
 * or end the mission. The finished flag is set only in EndMission and stops further end handling.
 */
using UnityEngine;

public class MissionScenario : Scenario
{
    private const string MISSION_COMPLETED = "Mission completed";
    private const string MISSION_FAILED = "Mission failed";
    /// <summary>
    /// The theme starts 0.1 s before the revival prompt or the statistics, since both are queued by
    /// the same FinishMission call.
    /// </summary>
    private const float THEME_DELAY = 2.9f;
    private const float DELAY = 3;
    
#region Hidden Members
    
    /// <summary>
    /// This flag also stops OnApplicationPause from reopening the pause menu once the mission has
    /// ended.
    /// </summary>
    private bool finished;
    
#endregion
#region Members

    // Properties
    
    public bool missionCompleted { get; private set; }
    /// <summary>
    /// This is set when the objective screen starts play, and OnApplicationPause checks it so the
    /// pause menu is not forced open before play begins.
    /// </summary>
    public bool missionStarded { get; private set; }
    
    // Public
    
    public Mission mission;
    public MissionResult missionResult;
    
    public PlayerSpawner playerSpawner;
    
    public Map map;
    
    public string title = string.Empty;
    public string description = string.Empty;
    
    public string objectiveImagePath = string.Empty;
    
#endregion
#region Methods

	private void Start()
	{
        HUD hud = HUD.Find();
		PauseMenu pauseMenu = PauseMenu.Find();
        if (pauseMenu != null)
        {
            pauseMenu.SetTitle(title);

            if (hud != null)
            {
                // The delegate captures pauseMenu and turns touch input off while the menu is
                // shown.
                hud.onMenuButtonClicked += delegate (HUD sender) {
                    pauseMenu.Show();

				    if(LogicTouch.getInstance != null)
				    {
				        LogicTouch.getInstance.setEasyTouchObjecjEnable = false;
				    }
                };
            }
        }

        mission.onCompleted += OnMissionCompleted;
        mission.onFailed += OnMissionFialed;
        
        playerSpawner.onUnitSpawned += OnPlayerSpawned;
        
        Player player = Player.Find();
        if (player != null)
        {
            player.SetSpawner(playerSpawner);

			// The result of ObjectiveScreen.Find is used without a null check, so a scene that has
			// a Player needs an objective screen.
			ObjectiveScreen objectiveScreen = ObjectiveScreen.Find();
			
            objectiveScreen.title = title;
            objectiveScreen.description = description;
            
            if (objectiveImagePath.Length > 0)
            {
                Texture image = Resources.Load(objectiveImagePath, typeof(Texture)) as Texture;
                if (image != null)
                {
                    objectiveScreen.image = image;
                }
            }
            
            // Play starts here rather than in Start: listeners are notified, the timer runs and
            // the player spawns only once the objective screen reports it has started.
            objectiveScreen.onStarted += delegate(ObjectiveScreen screen)
            {
                scenarioTimer.pause = false;

                missionStarded = true;
                foreach (MissionListener missionListener in GetComponentsInChildren(typeof(MissionListener)))
                {
                    missionListener.MissionStarted();
                }
                // OnPlayerSpawned, subscribed above, hooks the destruction of each unit the
                // spawner reports.
                playerSpawner.SpawnPlayer(Player.planeType);

			    if(LogicTouch.getInstance != null)
			    {
				    LogicTouch.getInstance.setEasyTouchObjecjEnable = true;
			    }
            };
            
            objectiveScreen.Show();            
        }
    }
    
    private void OnMissionFialed(Mission mission)
    {
        FinishMission(false);
    }
    
    private void OnMissionCompleted(Mission mission)
    {
        FinishMission(true);
    }
    
    private void OnPlayerSpawned(Target unit)
    {
        unit.onDestroyed += OnPlayerDestroyed;
    }
    
    private void OnPlayerDestroyed(Target unit)
    {
        // Unsubscribing first keeps this unit from causing a second failure, and a respawned unit
        // is hooked again through OnPlayerSpawned.
        unit.onDestroyed -= OnPlayerDestroyed;
        FinishMission(false);
    }

    /// <summary>
    /// finished is set when the mission is completed, or when the player declines or cannot revive,
    /// so after a revival a later death or mission end runs this again.
    /// </summary>
    private void FinishMission(bool completed)
    {
        if (!finished)
        {
            if (!completed)
            {
			    if(LogicTouch.getInstance != null)
			    {
				    LogicTouch.getInstance.setEasyTouchObjecjEnable = false;
			    }
            }
            GameMessenger.Message(completed ? MISSION_COMPLETED : MISSION_FAILED, Vector2.up * 120);
            missionCompleted = completed;
            
            // Invoke calls methods by name, so renaming PlayTheme, showResurrection or Finish
            // breaks these calls without a compile error. PlayTheme reads missionCompleted when it
            // runs, so a later FinishMission call inside the delay changes which theme plays.
            Invoke("PlayTheme", THEME_DELAY);

            if(!completed){
                Invoke("showResurrection", DELAY);
            }else{
                // A death earlier in the delay queued the revival prompt; the victory replaces it.
                CancelInvoke("showResurrection");
                EndMission();
                Invoke("Finish", DELAY);
            }
        }
    }

    private void EndMission()
    {
        scenarioTimer.pause = true;
        finished = true;
        // This adds this run's timer value to the accumulated Game.time.
        Game.time += scenarioTimer.value;
        
        foreach (MissionListener missionListener in GetComponentsInChildren(typeof(MissionListener)))
        {
            missionListener.MissionFinished();
        }
    }
    
    private void PlayTheme()
    {
        if (missionCompleted)
        {
            SoundManager.PlayVictoryTheme();
        }
        else
        {
            SoundManager.PlayDefeatTheme();
        }
    }

	override public void Finish()
	{
		Statistics statistics = Statistics.Find();

		if (statistics != null) {
			statistics.Show(this);
		}

		if (LogicTouch.getInstance != null) {
			LogicTouch.getInstance.setEasyTouchObjecjEnable = false;
		}
		
	    base.Finish();   
	}

    private void OnApplicationPause(bool pause)
    {
        // When the app returns from the background during an active, unfinished mission, the pause
        // menu opens unless it is already shown.
        if (!pause && missionStarded && !finished)
        {
            PauseMenu pauseMenu = PauseMenu.Find();
            if (pauseMenu != null && !pauseMenu.show)
            {
                pauseMenu.Show();
            }
        }
    }

    public void showResurrection(){

        Game.pause = true;
        
#region Events

        // The game is paused while the dialog waits; its sure event goes to doResurrection and its
        // cancel event to cancelResurrection.
        ConfirmDialog confirmDialog = ConfirmDialog.Show("您已死亡是否复活",string.Empty,string.Empty);
        confirmDialog.confirmButtonTip .text = "取消";
		confirmDialog.cancelButtonTip .text = "复活";

        confirmDialog.onSure += doResurrection;
		confirmDialog.onCancel += cancelResurrection;

#endregion
    }

    public void doResurrection(ConfirmDialog _conf,bool _type){
        // Both handlers are removed first so this dialog cannot fire them again.
        _conf.onSure -= doResurrection;
        _conf.onCancel -= cancelResurrection;
        // With revivals left, SetResurrectionNum(-1) is called and the game, timer and player
        // spawn resume play. With none left, a second dialog routes sure to the shop and cancel to
        // ending the mission.
        if (Common.GetResurrectionNum()>0) {
            Game.pause = false;
            Common.SetResurrectionNum(-1);

            scenarioTimer.pause = false;
            
            missionStarded = true;
            playerSpawner.SpawnPlayer(Player.planeType);
        }else{
            ConfirmDialog confirmDialog = ConfirmDialog.Show("您的复活道具不足请购买。",string.Empty,string.Empty);
            confirmDialog.confirmButtonTip .text = "取消";
            confirmDialog.cancelButtonTip .text = "购买";
            
            confirmDialog.onSure += gotoShop;
            confirmDialog.onCancel += cancelResurrection;
        }
    }

    public void cancelResurrection(ConfirmDialog _conf,bool _type){

        Game.pause = false;
        // This can be reached from either dialog, so it removes every handler that either dialog
        // may hold. It then ends the mission and shows statistics at once, without the delay a
        // victory uses.
        _conf.onCancel -= cancelResurrection;
        _conf.onSure -= doResurrection;
        _conf.onSure -= gotoShop;

        EndMission();
        Finish();
    }

    public void gotoShop(ConfirmDialog _conf,bool _type){
        // The game stays paused while the shop is open in in-game mode, and closing the shop leads
        // to gotoResurrection.
        Game.pause = true;
        _conf.onSure -= gotoShop;
        _conf.onCancel -= cancelResurrection;
        
        ShopScreen shop = ShopScreen.Find();
        shop.setInGame(true);
        shop.Show();
        shop.onClosed+=gotoResurrection;
    }

    private void gotoResurrection(ShopScreen _shop,bool _success){
        Game.pause = false;
        _shop.onClosed-=gotoResurrection;
        
        // Once the shop closes, this revives as doResurrection does if the count is now positive,
        // and otherwise ends the mission.
        if (Common.GetResurrectionNum()>0) {
            Common.SetResurrectionNum(-1);
            scenarioTimer.pause = false;
            
            missionStarded = true;
            playerSpawner.SpawnPlayer(Player.planeType);
        }else{
            EndMission();
            Finish();
        }
    }

#endregion
}
