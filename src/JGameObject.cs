using UnityEngine;

/// <summary>
/// A scene object drawn with a JSprite: stands at (x, y) and shows the sprite's motion and frame.
/// </summary>
public class JGameObject : MonoBehaviour
{
    public void setObject(JSprite jsprite, int type, float layer, float x, float y, int motion, int frame)
    {
        Util.SetLocalPosition(transform, x, y);
        Singleton<SpriteManager>.Instance.SetMotion(jsprite.getImage(), motion);
        Singleton<SpriteManager>.Instance.SetFrame(jsprite.getImage(), frame, true);
    }
}
