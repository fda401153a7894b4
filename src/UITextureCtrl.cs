using UnityEngine;

/// <summary>
/// A texture chosen by texture id.
/// </summary>
public class UITextureCtrl : UITexture
{
    public void SetTexture(int textureId)
    {
        mainTexture = new Texture { name = textureId.ToString() };
    }
}
