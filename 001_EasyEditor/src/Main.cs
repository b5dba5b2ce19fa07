/*
 * A persistent singleton reached through Sington, which creates a "Main" object that survives
 * scene loads. Awake loads the GDE data from "gde_data", and the accessors read records from that
 * shared dictionary by key. Update opens one "ExitGame" prefab when Escape is pressed, except in
 * the Loading and ingame scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class Main : MonoBehaviour
{
	public int nowLevel = 1;
    public bool isfirstgame = true;
    public int nowCoins;
    
    /// <summary>
    /// Only Sington assigns this field, so a Main component placed in a scene some other way is not
    /// returned by Sington.
    /// </summary>
    private static Main mainSington;

    // Use this for initialization
    void Awake()
    {
		// AddComponent on an active object runs Awake straight away, so the data is loaded before
		// Sington returns for the first time.
		GDEDataManager.Init("gde_data");

    }

	public Dictionary<string, object> GetGameDate()
	{

        return GDEDataManager.DataDictionary;
    }

	public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);
        return keys;
    }


    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GDELevelDataData data;
        // Records are keyed as "level" plus the index. For example, level 3 reads "level3".
        GetGameDate().TryGetCustom("level" + levelIndex, out data);
        return data;
    }

	public  GDEUserDataData GetUserData()
	{
		GDEUserDataData userData;
		GetGameDate().TryGetCustom("UserData", out userData);
		return userData;
	}
	void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "ingame")
            {
                return;
            }
            // Looking up the object by name stops Escape from opening a second panel. The new
            // instance is renamed because Instantiate would otherwise name it "ExitGame(Clone)",
            // and the Find would then fail.
            if (GameObject.Find("ExitGame") == null)
            {
                (Instantiate(Resources.Load("ExitGame")) as GameObject).name = "ExitGame";
            }
        }
    }


    public static Main Sington()
    {
        if (mainSington == null)
        {
            GameObject gameobj = new GameObject();
            gameobj.name = "Main";
            DontDestroyOnLoad(gameobj);
            mainSington = gameobj.AddComponent<Main>();
            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }


}
