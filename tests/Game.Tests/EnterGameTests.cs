using Xunit;

public class EnterGameTests
{
    [Fact]
    public void ASavedAccountLogsInEntersTheGameAndTheCityShowsItsCurrencies()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            Assert.Equal("Aria", RoleDataCenter.roleInfoData.roleInfoBean.name);
            Assert.True(RoleDataCenter.IsFunctionOpened(7));
            string screen = game.Screen();
            Assert.Contains("[MainCityPanel] UIPanelCtrlBase", screen);
            Assert.Contains("label goldNum: \"125,000\"", screen);
            Assert.Contains("label diamondNum: \"880\"", screen);
            Assert.DoesNotContain("LoginGamePanel", screen);
        }
    }
}
