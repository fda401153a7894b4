/// <summary>
/// The VIP badge of a level.
/// </summary>
public class UIVIPCtrl : UISprite
{
    public void SetVIP(int vipLv)
    {
        spriteName = "vip" + vipLv;
    }
}
