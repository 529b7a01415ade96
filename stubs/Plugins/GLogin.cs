// Stand-in for the Google/Naver/Apple sign-in plug-in: no account service can be reached here, so it reports
// the account named by the environment variable GLOGIN_ACCOUNT ("email|name"), else signed out.
using System;

/// <summary>
/// Sign-in (stand-in): holds the signed-in account and reports it to the listener on start.
/// </summary>
public class GLogin
{
    public static bool deviceLogin;
    public static string googleEmail;
    public static string googleName;
    public static string icon;
    public static string googleEmailFirst;

    private GloginListener listener;

    /// <summary>The login saved for the next start (PlayerPrefs "LogInfoPref").</summary>
    [Serializable]
    public class UserInfo
    {
        public string google_name;
        public string google_email;
        public string originID;
    }

    public void init(GloginListener listener)
    {
        this.listener = listener;
    }

    /// <summary>Reports the configured account as signed in (an empty email as none), else signed out.</summary>
    public void onStart()
    {
        string account = Environment.GetEnvironmentVariable("GLOGIN_ACCOUNT");
        if (string.IsNullOrEmpty(account))
        {
            listener.gloginRefresh(false, null, null, null);
            return;
        }
        string[] parts = account.Split('|');
        googleEmail = parts[0] == "" ? null : parts[0];
        googleName = parts.Length > 1 ? parts[1] : "";
        listener.gloginRefresh(true, googleEmail, googleName, "학습기간 조회중...");
    }
}
