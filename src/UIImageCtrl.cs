/// <summary>
/// A sprite chosen by image id.
/// </summary>
public class UIImageCtrl : UISprite
{
    public void SetImage(int imageId)
    {
        spriteName = imageId.ToString();
    }
}
