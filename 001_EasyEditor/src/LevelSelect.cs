/*
 * On Start, fills the level-select screen. It gets every key of the LevelData schema, asks maker
 * for that many icons, and sets each icon's number, star count and lock state from the matching
 * record. The icons follow the order in which the keys are returned.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using DarkTonic.MasterAudio;
public class LevelSelect : MonoBehaviour
{

    public LevelListMaker maker;
    public SelectType1 pageSelect;
    void Start()
    {
        List<string> keys = Main.Sington().GetKeysBySchema("LevelData");
        List<GameObject> list = maker.MakeList(keys.Count);
        for (int i = 0; i < list.Count; i++)
        {
            GDELevelDataData ele;
            Main.Sington().GetGameDate().TryGetCustom(keys[i], out ele);
            // Drops the first five characters of the key and parses the rest as the level number.
            // For example, "level12" becomes "12" and then 12, which matches the "level"+index
            // keys that Main.GetNowLevelData uses.
            list[i].GetComponent<LevelIcon>().level = int.Parse(ele.Key.Remove(0, 5));
            list[i].GetComponent<LevelIcon>().starCount = (ele.nowStars);
     
            // The record's isunlcok flag decides which visual the icon gets. starCount is assigned
            // above so that SetUnLock can show it.
            if (!ele.isunlcok)
            {
                list[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                list[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }
    }

    public void Back()
    {
        Loading.LoadScene("Garage", "Loading");
    }


}
