/*
 * Drives the client's network receive path and its request-failure handling through a running
 * TestGame. One test builds a reply record by hand, then compresses and encodes it, gives it a
 * serial no request used, and checks that it changes nothing. The other stops the test server so a
 * request fails, then checks that the reconnect panel sends that request again once the server is
 * back.
 */
using Xunit;

public class MessageLayerTests
{
    [Fact]
    public void AReplyRecordForAnUnknownSerialIsDropped()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            BytesWriter record = new BytesWriter();
            // Serial 999 belongs to no sent request.
            record.writeShort(999);
            record.writeByte(1);
            // Body length 44: 4 plus the five 8-byte longs written below.
            record.writeShort(4 + 5 * 8);
            record.writeShort(NetMessageType.GC_Update_RoleRes);
            for (int i = 0; i < 5; i++) record.writeLong(1);
            byte[] wire = DataHelper.compress(record.ms.ToArray(), (int)record.ms.Length);
            NetService.ReceiveMsgFromServer(DataHelper.Encode(wire, wire.Length, 7));
            game.Wait(0.2f);

            // Gold keeps its starting 125000, so the record was never applied.
            Assert.Equal(125000, RoleDataCenter.roleInfoData.roleResBean.gold);
            Assert.True(game.Logged("流水号=999 .*在消息列表中不存在"));
        }
    }

    [Fact]
    public void AFailedRequestOpensTheReconnectPanelWhoseButtonSendsItAgain()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            game.server.Stop();
            game.Do("call SystemCGMessage.CG_Sys_GetTime true");
            game.Wait(0.2f);
            Assert.Contains("The connection was lost. Tap to reconnect.", game.Screen());

            game.server.Start();
            game.Do("click UIReconnectPanel OnReconnectClicked");
            game.Wait(0.2f);
            Assert.DoesNotContain("UIReconnectPanel", game.Screen());
            Assert.Contains(game.serverLog, l => l.EndsWith("message " + NetMessageType.CG_Sys_GetTime));
            Assert.False(UIPanelManagerGlobal.GetInstance().flowerPanel.activeSelf);
        }
    }
}
