using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main screen: shows the sign-in state and the days left (LoginText) and toasts through NativePlugin.
/// </summary>
public class ScreenMain : Screen
{
    public enum LoginType
    {
        Google,
        Naver,
        Apple,
        Dorlebex
    }

    /// <summary>The provider the user signed in with (any provider, despite the name).</summary>
    public LoginType GoogleLogin;

    /// <summary>Set while another screen is current: refresh when this one next appears.</summary>
    public bool forceRefresh;

    private Text loginText;

    // built when the screen is made: sign-in may report (and refresh) before the screens are loaded
    void Awake()
    {
        GameObject text = new GameObject("LoginText");
        text.transform.SetParent(transform, false);
        loginText = text.AddComponent<Text>();
    }

    public override void onAppear()
    {
        base.onAppear();
        if (forceRefresh)
        {
            forceRefresh = false;
            refresh(false);
        }
    }

    public void setWebviewClass(Type webviewClass)
    {
    }

    public void LoadScreenData()
    {
        refresh(false);
    }

    public void showToast(string message, bool isLong)
    {
        Scenegleton<NativePlugin>.Instance.Toast(message, isLong);
    }

    public void refresh(bool flag)
    {
        ResultSaveLogin login = GameMain.resultSaveLogin;
        loginText.text = (login == null) ? "Signed out" : GLogin.googleEmail + ": " + login.getLeftDay() + " days left";
        Debug.Log("ScreenMain: " + loginText.text);
    }

    /// <summary>After a group login: the UI shows the group account as signed in.</summary>
    public void SetLogin()
    {
        GoogleLogin = LoginType.Dorlebex;
        refresh(false);
    }
}
