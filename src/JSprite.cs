using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An art file drawn on a GameObject: an Image showing the file's sprite at its native size.
/// </summary>
public class JSprite
{
    private Image image;

    public static JSprite make(GameObject owner, string filename)
    {
        JSprite jsprite = new JSprite();
        jsprite.image = owner.AddComponent<Image>();
        jsprite.image.sprite = Resources.Load<Sprite>(ResManager.toResourcePath(filename));
        jsprite.image.SetNativeSize();
        return jsprite;
    }

    public Image getImage()
    {
        return image;
    }
}
