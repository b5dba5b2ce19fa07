/*
 * Sets up the shop panel. GetCashButtons (context menu) collects the child BuyCashButtons in
 * sibling order. FillInfos then copies the key, price, coin amount and icon from the parallel
 * lists by index and shows the hot badge on the last hotCount buttons. Every list must be at least
 * as long as cashButtons. Back returns to the previous scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class Shop : MonoBehaviour
{
    public List<BuyCashButton> cashButtons = new List<BuyCashButton>();
    public List<Sprite> cashButtonsIcons = new List<Sprite>();
    public List<string> itemsPurchaseKey = new List<string>();
    public List<float> itemsPurchasePrice = new List<float>();
    public List<int> itemsAddCoinCount= new List<int>();
    public int hotCount=3;
  
    // Use this for initialization
    void Start()
    {

    }

    [ContextMenu("GetCashButtons")]
    public void GetCashButtons()
    {
        cashButtons.Clear();
        cashButtons.AddRange(gameObject.GetComponentsInChildren<BuyCashButton>());
        cashButtons.Sort(delegate(BuyCashButton a, BuyCashButton b)
        {
            // Subtracting the indexes sorts in ascending order. Sibling indexes only count within
            // each button's own parent, so buttons under different parents are ordered by their
            // local positions.
            return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex();
        });

    }

    [ContextMenu("FillInfos")]
    public void FillInfos()
    {
        for (int i = 0; i < cashButtons.Count; i++)
        {
            cashButtons[i].key = itemsPurchaseKey[i];
            cashButtons[i].price = itemsPurchasePrice[i];
            cashButtons[i].AddCoin = itemsAddCoinCount[i];
                // FillInfo is called after key, price and AddCoin are assigned, so the button can
                // read them.
                cashButtons[i].FillInfo();
                cashButtons[i].icon.sprite = cashButtonsIcons[i];
                cashButtons[i].icon.SetNativeSize();
                // The last hotCount buttons get the badge. For example, with 6 buttons and
                // hotCount 3, indexes 0 to 2 hide it and 3 to 5 show it. A button without a
                // hotImage is skipped.
                if (i< cashButtons.Count-hotCount )
                {
					if (cashButtons[i].hotImage){
						cashButtons[i].hotImage.gameObject.SetActive(false);
					}
                }else{
					if (cashButtons[i].hotImage){
						cashButtons[i].hotImage.gameObject.SetActive(true);
                    }
                }

        }
    }

    public void Back()
    {
        // Returning to Garage goes through the Loading scene. Any other previous scene uses
        // ChangeScene.StartChange with 2.0.
        if (ChangeScene.lastSceneName == "Garage" )
        {
          
            Loading.LoadScene(ChangeScene.lastSceneName, "Loading");
        }
        else
        {
            ChangeScene.StartChange(ChangeScene.lastSceneName, 2.0f);
        }
    }


    void OnBuy1()
    {

    }
    void OnBuy2()
    {

    }
    void OnBuy3()
    {

    }
    void OnBuy4()
    {

    }
    void OnBuy5()
    {

    }
    void OnBuy6()
    {

    }
}
