using UnityEngine;

/// <summary>
/// A scene object drawn with a JSprite: keeps its sprite, stands at (x, y) and shows the sprite's motion
/// and frame.
/// </summary>
public class JGameObject : MonoBehaviour
{
    private JSprite jsprite;

    public void setObject(JSprite jsprite, int type, float layer, float x, float y, int motion, int frame)
    {
        this.jsprite = jsprite;
        Util.SetLocalPosition(transform, x, y);
        Singleton<SpriteManager>.Instance.SetMotion(jsprite.getImage(), motion);
        Singleton<SpriteManager>.Instance.SetFrame(jsprite.getImage(), frame, true);
    }
}
