/*
 * Startup component that, on Start, creates a persistent object carrying the billing component,
 * optionally opens mission data range by range, copies its inspector settings into Game's static
 * fields, applies each patch in array order and then loads the configured scene.
 */
using UnityEngine;


public class Boot : MonoBehaviour
{

    public Patch[] patches;
    public string sceneName;
    public bool freeVersion;
    public bool debugMode;

    private void Start()
    {


        GameObject dyGameObject = new GameObject(Common.DYNAIMC_GAMEOBJECT_NAME);
        // Kept alive across scene loads so the billing component survives the load at the end of
        // Start.
        DontDestroyOnLoad(dyGameObject);

        Debug.Log("Application.platform == RuntimePlatform.Android1111112345a");

        HuaweiBillingLogic dyHuaweiBillingLogic = (HuaweiBillingLogic)dyGameObject.AddComponent(typeof(HuaweiBillingLogic));
        dyHuaweiBillingLogic.initHuaweiSDK(Common.DYNAIMC_GAMEOBJECT_NAME);
        
           


        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("Application.platform == RuntimePlatform.Android");
        }

        Debug.Log("Application.platform == RuntimePlatform.Android22222");

        //open mission
                      if (Common.GAME_LEVLE_OPEND)
                      {
                          // Reads four entries of PLAYER_LEVEL_LIMIT, so it needs at least four;
                          // each pass opens from the previous limit to the current one, e.g. i = 2
                          // opens PLAYER_LEVEL_LIMIT[1] to PLAYER_LEVEL_LIMIT[2].
                          for (int i = 0; i <= 3; i++)
                          {

                              if (i == 0)
                              {
                                  Common.openMissionData(0, Common.PLAYER_LEVEL_LIMIT[i]);
                              }else
                              {
                                  Common.openMissionData(Common.PLAYER_LEVEL_LIMIT[i - 1], Common.PLAYER_LEVEL_LIMIT[i]);
                              }


                          }

                      }

        Game.sound = PlayerProfileEditor.sound;
        Game.freeVersion = freeVersion;
        Game.debugMode = debugMode;

        // Patches run before the scene load, so the new scene sees their effects.
        for (int j = 0; j < patches.Length; j++)
        {
            patches[j].Apply();
        }


        LoadLevel(sceneName);
    }
    public void LoadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }
}
