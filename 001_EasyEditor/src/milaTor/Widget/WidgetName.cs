/*
 * Names the panels, plus a top bar, as plain sequential values starting at TopBar = 0; reordering
 * or inserting entries shifts every later value.
 */
namespace milaTor.Widget
{
    public enum WidgetName {      
        TopBar,
        ShopPanle,
        SettingPanel,
        DailyPanel,
        LevelSelectPanel,
        FirstPurchasePanel,
        FirstPurchaseTipPanel,
        StuntPanel,
        SubmitPanel,
        HighScorePanel,
        GeneraLeaderBoardPanel,
        ModesSelectPanel,
        DialogPanel,
        AchievementPanel,
        ScenePanel,
        SpinPrizeWheelPanel,
        OutletsPanel,
        OutletsTipPanel,

        RemoveAdTipPanel
    }
}
