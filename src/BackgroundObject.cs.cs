/*
 * Creates a named GameObject, adds a BackgroundObject to it, parents it under jcontext, attaches a
 * JSprite loaded from filename and passes it with layout values to setObject.
 */
using UnityEngine;

public class BackgroundObject : JGameObject
{
	public static BackgroundObject make(string objName, Transform jcontext, string filename, int type, float layer, float x, float y, int motion, int frame)
	{
		GameObject gameObject = new GameObject(objName);
		BackgroundObject backgroundObject = gameObject.AddComponent<BackgroundObject>();
		backgroundObject.transform.SetParent(jcontext);
		JSprite jsprite = JSprite.make(backgroundObject.gameObject, filename);
		backgroundObject.setObject(jsprite, type, layer, x, y, motion, frame);
		return backgroundObject;
	}
}
