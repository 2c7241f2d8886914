/*
 * Drives the plane-selection screen. Start wires the arrow buttons, reads the medal count and
 * saved plane, then shows that plane. Each selection updates the model, stats, price label and
 * arrows, and saves the choice to Player.planeType only when it is affordable or otherwise
 * unlocked.
 */
using UnityEngine;

public class PlayerPlaneSelector : UIController
{

	public UIButton leftButton;
	public UIButton rightButton;

	public UIView infoIcon;
	public UIText info;

	public UITapZone airplaneTapZone;
	public MedalsInfo medalsInfo;

	public PlaneModel planeModel;
	public PlaneParams planeParams;

	int medalCount = 0;
	int modelIndex = 0;
	AirplaneData airplaneData;

	public UIView fuhuoIcon;
	public UIText fuhuoName;

	void Start()
	{
		leftButton.onClicked += (button) => {
			SelectAirplane (modelIndex - 1, true);
		};
		
		rightButton.onClicked += (button) => {
			SelectAirplane (modelIndex + 1, true);
		};
		airplaneData = AirplaneData.Find();
		// Medals are read once here, so later affordability checks use this snapshot.
		medalCount = Player.medalCount;
		medalsInfo.count = medalCount;
		fuhuoName.text = Common.GetResurrectionNum().ToString ();
		
		modelIndex = Player.planeType;
		SelectAirplane (modelIndex, false);
	}

	public void SelectAirplane(int airplaneIndex, bool animate = false)
	{
		modelIndex = airplaneIndex;
		// Refreshed before every lookup, so airplaneList is read only after initAirplaneData.
		airplaneData.initAirplaneData();
		AirplaneData.AirplaneInfo air = airplaneData.airplaneList[modelIndex];

		// With a price of 30, 25 medals and m_lock false, the screen shows "30" with the lock
		// icon; 30 medals would unlock it.
		if (Game.debugMode || air.price <= medalCount|| air.m_lock) {
			Player.planeType = modelIndex;
			info.text = string.Empty;
			infoIcon.renderer.enabled = false;
			m_isLock = false;
		} else {
			info.text = string.Format("{0}", air.price);
			infoIcon.renderer.enabled = true;
			m_isLock = true;
		}
		planeModel.SetModel (modelIndex, animate);
		planeParams.SetParams (air.name, air.armor, air.speed, air.attack);
		// Disabling the arrows at 0 and modelCount - 1 keeps the ±1 steps inside the model range.
		leftButton.disable = modelIndex == 0;
		rightButton.disable = modelIndex == planeModel.modelCount - 1;


	}

 	public int PlayerModeIndex
	{
			get{return modelIndex;}
	}

	public bool PlayerModeLock
	{
			get{return m_isLock;}
	}

	private bool m_isLock = false;

	public AirplaneData Airplanedata
	{
			get{ return airplaneData; }
	}

	/// <summary>
	/// Refreshes the resurrection count label after it changes elsewhere.
	/// </summary>
	public void  updateNum ()
	{
		fuhuoName.text = Common.GetResurrectionNum().ToString ();
		Debug.Log ("update num success Num==== "+ Common.GetResurrectionNum ());
	}
}
