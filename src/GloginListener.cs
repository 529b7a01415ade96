using System;

/// <summary>
/// What the sign-in plug-in calls back: signed in (true, with the account), signed out (false) or an
/// error (null).
/// </summary>
public interface GloginListener
{
    void gloginRefresh(bool? isSignedIn, String googleEmail, String googleName, String waitingMsg);
}
