using System;
using System.Xml;

/// <summary>
/// Account calls to the app's server: account (Google/Naver/Apple) login, group login and purchase
/// records. Blocking requests through AppComm.post; the callback runs only when the server accepted the
/// request (a refusal or failure is logged).
/// </summary>
public static class AppCommGoogle
{
    public static void getResultGoogleLogin(string googleEmail, string googleName, Action<ResultSaveLogin> cb)
    {
        login(AppComm.newRequest("login", "email", googleEmail, "name", googleName), cb);
    }

    public static void getResultGroupLogin(string id, string password, string originID, string nick, string icon,
        Action<ResultSaveLogin> cb)
    {
        login(AppComm.newRequest("grouplogin", "id", id, "password", password, "originid", originID, "nick", nick,
            "icon", icon), cb);
    }

    /// <summary>Records a store purchase; the callback gets the server's reply text.</summary>
    public static void getResultGooglePurchase(int useridx, string appName, string purResult, string itemType,
        string sku, string orderID, string googleEmail, string googleName, string device, Action<object> cb)
    {
        XmlElement request = AppComm.newRequest("purchase", "useridx", useridx.ToString(), "appname", appName,
            "result", purResult, "itemtype", itemType, "sku", sku, "orderid", orderID, "email", googleEmail,
            "name", googleName, "device", device);
        CoroutineManager.Instance.StartCoroutine(AppComm.post(request, true, response =>
        {
            if (response != null)
            {
                cb(response.OuterXml);
            }
        }));
    }

    private static void login(XmlElement request, Action<ResultSaveLogin> cb)
    {
        CoroutineManager.Instance.StartCoroutine(AppComm.post(request, true, response =>
        {
            if (response != null)
            {
                cb(new ResultSaveLogin(int.Parse(response.GetAttribute("useridx")),
                    int.Parse(response.GetAttribute("leftday"))));
            }
        }));
    }
}
