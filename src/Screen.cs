using UnityEngine;

/// <summary>
/// Base of the app's screens: one object under the canvas, hidden until it appears.
/// </summary>
public abstract class Screen : MonoBehaviour
{
    public ScreenContainer screenContainer;

    public virtual Screen Init(ScreenContainer container)
    {
        screenContainer = container;
        gameObject.SetActive(false);
        return this;
    }

    public virtual bool isReady()
    {
        return true;
    }

    public virtual void DoGame()
    {
    }

    public virtual void onAppear()
    {
        gameObject.SetActive(true);
    }

    public virtual void onDisappear()
    {
        gameObject.SetActive(false);
    }

    public virtual void onBackPressed()
    {
        Debug.Log(GetType().Name + ".onBackPressed()");
    }

    public virtual void onHomeButton()
    {
    }
}
