/*
 * Runs the app's sign-in, group login, sign-out, purchase and alarm flows end to end against an
 * AppServer started in-process on a loopback port, stepping engine frames until each expected
 * state appears. The constructor finds a free port, starts the server with data.xml and points
 * APP_SERVER_URL at it, while start sets GLOGIN_ACCOUNT to choose the account the sign-in sees.
 * Console output is captured so tests can check toasts, alerts and server log lines. Dispose
 * restores the console, stops the server, clears the environment and static login fields, and
 * fails if the log holds any exception text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Server;
using UnityEngine;
using UnityEngine.UI;
using UnityPlugin;

/// <summary>
/// Sign-in, group login, sign-out, purchases and alarms, from the start through AppComm /
/// AppCommGoogle to the server replacement (in-process on a free loopback port) and back.
/// </summary>
public class ServerJobsTests : IDisposable
{
    private readonly AppServer server;
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public ServerJobsTests()
    {
        // Binding to port 0 makes the OS pick a free port. The probe is stopped again so the
        // server can bind that same port just after.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new AppServer(Path.Combine(AppContext.BaseDirectory, "data.xml"));
        server.Start(port);
        // Sends the app's requests to the in-process server on the chosen port.
        Environment.SetEnvironmentVariable("APP_SERVER_URL", "http://127.0.0.1:" + port + "/");
        // From here the app's console lines, including toasts, alerts and server log lines,
        // collect in log for the assertions.
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        server.Stop();
        Environment.SetEnvironmentVariable("APP_SERVER_URL", null);
        Environment.SetEnvironmentVariable("GLOGIN_ACCOUNT", null);
        // The login result and the GLogin fields are static, so they are cleared to keep one
        // test's sign-in out of the next.
        GameMain.resultSaveLogin = null;
        GLogin.googleEmail = GLogin.googleName = GLogin.icon = GLogin.googleEmailFirst = null;
        // Any logged exception fails the test, with the whole log as the failure message.
        Assert.True(!log.ToString().Contains("Exception:"), log.ToString());
    }

    /// <summary>The host's part (canvas, intro with title, ActivityMain) with the sign-in setting, then frames until ScreenMain.</summary>
    private GameMain start(string account)
    {
        // account is email|name, or null to start signed out. Static login state and the engine
        // are reset before the scene is built.
        Environment.SetEnvironmentVariable("GLOGIN_ACCOUNT", account);
        GameMain.resultSaveLogin = null;
        GLogin.googleEmail = null;
        EngineHost.Reset();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        Image intro = new GameObject("intro").AddComponent<Image>();
        intro.transform.SetParent(canvas.transform, false);
        new GameObject("title").AddComponent<Image>().transform.SetParent(intro.transform, false);
        new GameObject("GameView").AddComponent<ActivityMain>();
        GameMain game = Singleton<GameMain>.Instance;
        // Creating ActivityMain starts the app, and frames run until ScreenMain is current and no
        // single network call is in flight.
        until(() => game.getCurrentScreen() == Screenton<ScreenMain>.Instance && !CoroutineManager.Instance.SingleNetworking);
        return game;
    }

    /// <summary>Runs frames (giving the server time) until the condition holds; bounded.</summary>
    private static void until(Func<bool> condition)
    {
        // Twenty seconds bound the wait. The final Assert turns a timeout into a failure instead
        // of a hang.
        DateTime deadline = DateTime.Now.AddSeconds(20);
        while (DateTime.Now < deadline && !condition())
        {
            EngineHost.RunFrame();
            // The short sleep between frames gives the server thread time to reply.
            Thread.Sleep(2);
        }
        Assert.True(condition());
    }

    private static bool idle()
    {
        return !CoroutineManager.Instance.SingleNetworking;
    }

    private static string loginText()
    {
        return Screenton<ScreenMain>.Instance.transform.Find("LoginText").GetComponent<Text>().text;
    }

    /// <summary>The open Dialog2 with this title whose text starts so, or null.</summary>
    private static Transform dialog(string title, string text)
    {
        // Scans every Text for a Title with this text whose parent is named Dialog2 and whose Text
        // child starts with text. An empty text therefore matches any dialog with that title.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Transform d = t.transform.parent;
            if (t.name == "Title" && t.text == title && d.name == "Dialog2" && d.Find("Text").GetComponent<Text>().text.StartsWith(text))
            {
                return d;
            }
        }
        return null;
    }

    private static void click(Transform dialog, string label)
    {
        // Buttons are found by the name Button: followed by their label.
        Array.Find(dialog.GetComponentsInChildren<Button>(), b => b.name == "Button:" + label).onClick.Invoke();
    }

    [Fact]
    public void SignInShowsUserAndDaysLeftAndMissingEmailNamesProvider()
    {
        GameMain game = start("reader@example.com|Reader");
        // The server data gives this account user index 3, with no days left.
        Assert.Equal(3, GameMain.resultSaveLogin.getUseridx());
        Assert.Equal("reader@example.com: 0 days left", loginText());

        // off the main screen: a new account gets the next index and the app returns to ScreenMain
        game.changeScreen(Screenton<ScreenManage>.Instance, "test");
        EngineHost.RunFrame();
        GLogin.googleEmail = "new@example.com";
        // Signing in as a new email while on ScreenManage is expected to give the next index, 4,
        // and bring the app back to ScreenMain.
        game.gloginRefresh();
        until(() => GameMain.resultSaveLogin.getUseridx() == 4 && game.getCurrentScreen() == Screenton<ScreenMain>.Instance);
        Assert.Equal("new@example.com: 0 days left", loginText());

        // With Naver selected and an account that has a name but no email, onStart only shows a
        // toast, and the earlier login at index 4 stays.
        Screenton<ScreenMain>.Instance.GoogleLogin = ScreenMain.LoginType.Naver;
        Environment.SetEnvironmentVariable("GLOGIN_ACCOUNT", "|Nameless");
        GameMain.glogin.onStart();
        Assert.Contains("Toast: 네이버 로그인 정보를 가져올수 없습니다.", log.ToString());
        Assert.Equal(4, GameMain.resultSaveLogin.getUseridx());
    }

    [Fact]
    public void GroupLoginChecksPasswordAndSavesLogin()
    {
        GameMain game = start(null);
        Assert.Equal("Signed out", loginText());
        // Password 0000 is refused: the server logs the refusal, no login result is set and
        // logintype stays empty.
        game.groupLoginToServer("family", "0000", "family", "우리집", "icon01");
        until(idle);
        Assert.Contains("grouplogin refused: wrong id or password", log.ToString());
        Assert.Null(GameMain.resultSaveLogin);
        Assert.Equal("", PlayerPrefs.GetString("logintype", ""));

        // Password 1234 succeeds with index 1, and the GLogin fields take the nick, icon and id
        // given to the call.
        game.groupLoginToServer("family", "1234", "family", "우리집", "icon01");
        until(() => GameMain.resultSaveLogin != null);
        Assert.Equal(1, GameMain.resultSaveLogin.getUseridx());
        Assert.Equal(("family", "우리집", "icon01", "family"), (GLogin.googleEmail, GLogin.googleName, GLogin.icon, GLogin.googleEmailFirst));
        Assert.Equal("dorlebex", PlayerPrefs.GetString("logintype", ""));
        // the saved login holds the id and nick the app signs in again with, not the password
        Assert.Equal("{\"google_name\":\"우리집\",\"google_email\":\"family\",\"originID\":\"family\"}", PlayerPrefs.GetString("LogInfoPref", ""));
        Assert.Equal(ScreenMain.LoginType.Dorlebex, Screenton<ScreenMain>.Instance.GoogleLogin);
        Assert.Equal("family: 0 days left", loginText());

        // a study period bought by the group: the re-login keeps the account and its days
        ResultSaveLogin login = GameMain.resultSaveLogin;
        // A pending period30 purchase handled by SetBilling leads to a new login result with 30
        // days for the same index 1.
        Scenegleton<BillingManager>.Instance.AddPendingPurchase("period30", "order-g");
        game.SetBilling();
        until(() => GameMain.resultSaveLogin != login && idle());
        Assert.Equal((1, 30), (GameMain.resultSaveLogin.getUseridx(), GameMain.resultSaveLogin.getLeftDay()));
        Assert.Equal("family: 30 days left", loginText());
    }

    [Fact]
    public void SignOutClearsLoginAfterServerLogoutWhenCommandSet()
    {
        GameMain game = start("reader@example.com|Reader");
        // With no logout command set, signing out clears the login at once.
        game.gloginRefresh(false, null, null, null);
        Assert.Null(GameMain.resultSaveLogin);
        Assert.Equal("Signed out", loginText());

        game.gloginRefresh(true, "reader@example.com", "Reader", "");
        until(() => GameMain.resultSaveLogin != null && idle());
        // With LOGOUT set, the command turns to EXIT and the login stays until the server has
        // answered the M00 LOGOUT request.
        game.logoutCMD = M00Header.CMD.LOGOUT;
        game.gloginRefresh(false, null, null, null);
        Assert.Equal(M00Header.CMD.EXIT, game.logoutCMD);
        Assert.NotNull(GameMain.resultSaveLogin);
        until(() => GameMain.resultSaveLogin == null);
        Assert.Equal("Signed out", loginText());
        Assert.Contains("cmd=\"M00\" useridx=\"3\" command=\"LOGOUT\"", log.ToString());
    }

    [Fact]
    public void PurchasesAreRecordedAndExtendDaysButMc100ChangesMillionState()
    {
        GameMain game = start("reader@example.com|Reader");
        BillingManager billing = Scenegleton<BillingManager>.Instance;
        // Billing is ready right after start, with nothing purchased, and the purchase flow has
        // already logged its end.
        Assert.True(billing.Initialized);
        Assert.Equal(0, billing.PurchasedCount);
        Assert.Contains("purchase flow finished", log.ToString());

        billing.AddPendingPurchase("period30", "order-1");
        game.SetBilling();
        until(() => GameMain.resultSaveLogin.getLeftDay() == 30 && idle());
        Assert.Equal(0, billing.PurchasedCount);
        Assert.Equal("reader@example.com: 30 days left", loginText());

        // a failed record and a second record of the same order add no days
        string reply = null;
        // Order-2 is recorded with fail, and the reply still shows 30 days.
        AppCommGoogle.getResultGooglePurchase(GameMain.resultSaveLogin.getUseridx(), "book7", "fail", "period30",
            "period30", "order-2", GLogin.googleEmail, GLogin.googleName, AppConfig.getDevice(), r => reply = (string)r);
        until(() => reply != null);
        Assert.Contains("leftday=\"30\"", reply);
        ResultSaveLogin login = GameMain.resultSaveLogin;
        // Recording order-1 a second time yields a new login result, but the days stay at 30.
        billing.AddPendingPurchase("period30", "order-1");
        game.SetBilling();
        until(() => GameMain.resultSaveLogin != login && idle());
        Assert.Equal("reader@example.com: 30 days left", loginText());

        login = GameMain.resultSaveLogin;
        Assert.Null(Screenton<ScreenMillion>.Instance.state);
        // MC100 changes ScreenMillion's state without replacing the login. A later sign-in still
        // shows the 30 days.
        billing.AddPendingPurchase("MC100", null);
        game.SetBilling();
        until(() => billing.PurchasedCount == 0 && idle());
        Assert.Equal(ScreenMillion.State.State, Screenton<ScreenMillion>.Instance.state);
        Assert.Same(login, GameMain.resultSaveLogin);
        game.gloginRefresh(true, "reader@example.com", "Reader", "");
        until(() => GameMain.resultSaveLogin != login);
        Assert.Equal(30, GameMain.resultSaveLogin.getLeftDay());
    }

    [Fact]
    public void AlarmsAreAnsweredOneAfterAnother()
    {
        GameMain game = start(null);
        game.groupLoginToServer("family", "1234", "family", "우리집", "icon01");
        until(() => GameMain.resultSaveLogin != null && idle());
        // Alarms come one dialog at a time. The next dialog is awaited only after the current one
        // has been answered.
        game.GetAlarm();
        until(() => dialog("공지", "새 단어장이 열렸습니다.\n학습") != null);
        click(dialog("공지", ""), "확인");

        until(() => dialog("학생추가를 요청합니다", "김민준님께서") != null);
        click(dialog("학생추가를 요청합니다", ""), "수락");
        // Accepting opens a name dialog prefilled with the requester's name. The edited name is
        // what the server receives.
        Transform nickDialog = dialog("학생 이름", "부를 이름을 입력하세요");
        InputField input = nickDialog.Find("Input").GetComponent<InputField>();
        Assert.Equal("김민준", input.text);
        input.text = "민준";
        click(nickDialog, "확인");

        until(() => dialog("학생추가를 요청합니다", "이서연님께서") != null);
        Assert.Contains("Alert: 김민준 학생이 추가 되었습니다.", log.ToString());
        click(dialog("학생추가를 요청합니다", ""), "거절");
        until(() => dialog("알림", "이서연님의\n학생추가 신청을 거절하셨습니다.") != null);
        click(dialog("알림", ""), "확인");
        // The server has one answer per alarm in the order given: ok, accept with the edited name,
        // then refuse.
        Assert.Equal(new[] { "1 101 ok ", "1 102 accept 민준", "1 103 refuse " }, server.answers);

        // Once every alarm is answered, fetching again opens no request dialog.
        game.GetAlarm();
        until(idle);
        Assert.Null(dialog("학생추가를 요청합니다", ""));
    }
}
