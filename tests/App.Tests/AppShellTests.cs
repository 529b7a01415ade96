using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The app shell: the start, screen changes, the back and home keys, the frame's effects and the menu history.
/// </summary>
public class AppShellTests
{
    /// <summary>
    /// Kept so a test can check the intro image's colour and active state after the intro has
    /// ended.
    /// </summary>
    private static Image intro;

    /// <summary>The host's part, signed out: the canvas, the intro image with its title, then ActivityMain.</summary>
    private static GameMain start()
    {
        // With GLOGIN_ACCOUNT cleared the start is signed out, which StartRunsIntroThenMain checks
        // through the "Signed out" login text.
        System.Environment.SetEnvironmentVariable("GLOGIN_ACCOUNT", null);
        EngineHost.Reset();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        intro = new GameObject("intro").AddComponent<Image>();
        intro.transform.SetParent(canvas.transform, false);
        // The title image is made a child of the intro image, and passing false keeps its local
        // transform values.
        new GameObject("title").AddComponent<Image>().transform.SetParent(intro.transform, false);
        new GameObject("GameView").AddComponent<ActivityMain>();
        // The scene's objects are built before this line, including the GameView with
        // ActivityMain, and only then is GameMain read through its singleton.
        return Singleton<GameMain>.Instance;
    }

    private static void frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame();
        }
    }

    /// <summary>Counts the back presses that reach it.</summary>
    private class BackProbe : Screen
    {
        public int backs;

        public override void onBackPressed()
        {
            // Only back presses that are routed to this screen reach here, so the count shows
            // whether the top screen received the key.
            backs++;
        }
    }

    private class StopProbe : JEffectListener
    {
        public int stops;

        public bool onEffectStop(JEffect jeffect, string command)
        {
            // Counts every stop callback, so a test can see whether the effect ran to its end.
            stops++;
            return false;
        }
    }

    [Fact]
    public void StartRunsIntroThenMain()
    {
        GameMain game = start();
        // After two frames the intro screen is current and shown, while the main screen stays
        // hidden.
        frames(2);
        Assert.Same(Screenton<ScreenIntro>.Instance, game.getCurrentScreen());
        Assert.True(Screenton<ScreenIntro>.Instance.gameObject.activeSelf);
        Assert.False(Screenton<ScreenMain>.Instance.gameObject.activeSelf);
        Assert.True(intro.gameObject.activeSelf);
        // After 77 frames in total, the intro has handed over to the main screen. By then seven
        // screens are registered, and the intro image has faded to black and been hidden.
        frames(75);
        Assert.Same(Screenton<ScreenMain>.Instance, game.getCurrentScreen());
        Assert.Equal(7, game.screens.Count);
        Assert.False(Screenton<ScreenIntro>.Instance.gameObject.activeSelf);
        Assert.True(Screenton<ScreenMain>.Instance.gameObject.activeSelf);
        Assert.Equal("Signed out", Screenton<ScreenMain>.Instance.transform.Find("LoginText").GetComponent<Text>().text);
        Assert.Equal(Color.black, intro.color);
        Assert.False(intro.gameObject.activeSelf);
    }

    [Fact]
    public void DemoStartsAtLearnLoading()
    {
        // A demo part index of 2 makes the start skip the intro and go to ScreenLearnLoading. The
        // finally block resets it to 0 so later tests begin as usual.
        GameData.demoPartIdx = 2;
        try
        {
            GameMain game = start();
            frames(10);
            Assert.Same(Screenton<ScreenLearnLoading>.Instance, game.getCurrentScreen());
            Assert.True(Screenton<ScreenLearnLoading>.Instance.gameObject.activeSelf);
            Assert.False(Screenton<ScreenIntro>.Instance.gameObject.activeSelf);
        }
        finally
        {
            GameData.demoPartIdx = 0;
        }
    }

    [Fact]
    public void ScreensChangeOnNextFrameAndPushOverCurrent()
    {
        GameMain game = start();
        frames(75);
        ScreenMain main = Screenton<ScreenMain>.Instance;
        ScreenManage manage = Screenton<ScreenManage>.Instance;
        game.changeScreen(manage, "test");
        // changeScreen is deferred, so main stays current until the next frame has run.
        Assert.Same(main, game.getCurrentScreen());
        frames(1);
        Assert.Same(manage, game.getCurrentScreen());
        Assert.False(main.gameObject.activeSelf);
        Assert.True(manage.gameObject.activeSelf);

        ScreenMillion million = Screenton<ScreenMillion>.Instance;
        // Unlike changeScreen, push and pop act at once. Pushing hides manage, and popping shows
        // it again as the current screen.
        game.pushScreen(million);
        Assert.False(manage.gameObject.activeSelf);
        Assert.True(million.gameObject.activeSelf);
        game.popScreen();
        Assert.False(million.gameObject.activeSelf);
        Assert.True(manage.gameObject.activeSelf);
        Assert.Same(manage, game.getCurrentScreen());
    }

    [Fact]
    public void BackReachesTopScreenAndHomeReturnsToMain()
    {
        GameMain game = start();
        // Escape pressed on the first screen quits the app with exit code 1.
        EngineHost.PressKey(KeyCode.Escape);
        frames(1);
        Assert.True(Application.isQuit);
        Assert.Equal(1, Application.exitCode);

        game = start();
        frames(75);
        game.changeScreen(Screenton<ScreenManage>.Instance, "test");
        frames(1);
        // Init registers the probe with the game, and pushing it makes it the top screen. Escape
        // then goes to the probe instead of quitting.
        BackProbe probe = (BackProbe)Screenton<BackProbe>.Instance.Init(game);
        game.pushScreen(probe);
        EngineHost.PressKey(KeyCode.Escape);
        frames(1);
        Assert.Equal(1, probe.backs);
        Assert.False(Application.isQuit);
        game.popScreen();
        game.OnHomeButton();
        frames(1);
        Assert.Same(Screenton<ScreenMain>.Instance, game.getCurrentScreen());
    }

    [Fact]
    public void EffectsRunEachFrameButNotWhileNetworking()
    {
        start();
        frames(75);
        StopProbe probe = new StopProbe();
        Singleton<EffectManager>.Instance.AddEffect<TimerEffect>(new GameObject("timer")).Init("t", 100).withListener(probe);
        // While SingleNetworking is set, the effect gets no frames and so never stops. Once the
        // flag is cleared, the timer ends within the next ten frames.
        CoroutineManager.Instance.SingleNetworking = true;
        frames(10);
        Assert.Equal(0, probe.stops);
        CoroutineManager.Instance.SingleNetworking = false;
        frames(10);
        Assert.Equal(1, probe.stops);
    }

    [Fact]
    public void MenuHistoryKeepsPathPagesAndKeys()
    {
        AppMenuHistory history = new AppMenuHistory();
        AppMenu saved = new AppMenu(MenuType.MAINMENU_SAVED);
        AppMenu book = new AppMenu(new Goal { bookidx = 7, bookname = "Book" });
        AppMenu part = new AppMenu(new MenuItem { menuType = MenuType.PARTLIST, menuKey = "603461", title = "Part 1" });
        Assert.Same(MenuType.DEFAULT, history.getCurrentMenuType());
        Assert.True(history.go(saved, 5, 1));
        Assert.True(history.go(book, 2, 3));
        Assert.True(history.go(part, 3, 4));
        // Going again to the menu already on top still returns true but adds no entry, so the size
        // stays 3.
        Assert.True(history.go(part, 4, 0));
        Assert.Equal(3, history.size());
        Assert.Equal(5, history.getTopPage());
        // The first menu is left out of the path. toTrees joins the titles with " > ", and
        // toTrees2 joins them with no separator.
        Assert.Equal("Book > Part 1 > ", history.toTrees());
        Assert.Equal("BookPart 1", history.toTrees2());
        Assert.Equal("2", history.getCurrentMenuKey());
        Assert.True(book.hasMenuKey("7"));
        Assert.Same(book, history.getBackMenu());
        Assert.Same(MenuType.MAINMENU_SAVED, history.getFirstMenuType());
        Assert.Equal("mainmenu_saved", saved.getTitle());

        // Going back to a menu already in the history returns false and cuts the history back to
        // that menu. The expected values show that go's page and index are stored on the menu
        // being left: part gets page 6, and book keeps page 3 and index 4.
        Assert.False(history.go(book, 6, 2));
        Assert.Same(book, history.getCurrentMenu());
        Assert.Equal(6, part.getPage());
        Assert.Equal(3, book.getPage());
        Assert.Equal(4, book.getMenuIdx());
        Assert.Same(saved, history.goBack());
        Assert.Same(saved, history.getCurrentMenu());
        history.goTop();
        Assert.True(history.isBatang());
        // A null menu is rejected with ArgumentException, both by go and by the AppMenu
        // constructor.
        Assert.Throws<System.ArgumentException>(() => history.go(null, 0, 0));
        Assert.Throws<System.ArgumentException>(() => new AppMenu((MenuItem)null));
    }
}
