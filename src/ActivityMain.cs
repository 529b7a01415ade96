using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine calls (the comments' "GameView"): builds GameMain on the scene's Canvas and intro Image,
/// then drives it every frame and hands it the back key.
/// </summary>
public class ActivityMain : Activity
{
    /// <summary>Null when the configuration loaded; otherwise the intro never moves on.</summary>
    public static string config_error;

    private GameMain gameMain;

    void Awake()
    {
        Image intro = System.Array.Find(FindObjectsOfType<Image>(), image => image.name == "intro");
        gameMain = new GameMain(this, FindObjectOfType<Canvas>(), intro);
        gameMain.LoadGameData();
    }

    void Start()
    {
        gameMain.onStart();
    }

    void Update()
    {
        gameMain.DoGame();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameMain.onBackPressed();
        }
    }

    void OnDestroy()
    {
        gameMain.onDestory();
    }
}
