using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

/// <summary>
/// XML over HTTP to the app's server (AppConfig.getServerUrl()): a request element is POSTed to the server
/// root and the reply element parsed. Each request runs as a coroutine on CoroutineManager, so callbacks
/// come on the frame loop; a failed request calls back with null.
/// </summary>
public static class AppComm
{
    private static readonly string TAG = "AppComm";
    private static readonly HttpClient client = new HttpClient();

    /// <summary>Blocking request: the frame loop (GameMain.DoGame) waits while it is out.</summary>
    public static void getResponse(NewRequest req, Action<object> cb)
    {
        send(req, true, cb);
    }

    /// <summary>Request that runs beside the frame loop.</summary>
    public static void getResponse2(NewRequest req, Action<object> cb)
    {
        send(req, false, cb);
    }

    private static void send(NewRequest req, bool single, Action<object> cb)
    {
        CoroutineManager.Instance.StartCoroutine(post(req.toXml(), single, response =>
        {
            if (response == null)
            {
                cb(null);
                return;
            }
            req.header.read(response);
            cb(req.header);
        }));
    }

    /// <summary>A new request element with the given cmd and attributes (name, value, name, value ...).</summary>
    public static XmlElement newRequest(string cmd, params string[] namesAndValues)
    {
        XmlElement request = new XmlDocument().CreateElement("request");
        request.SetAttribute("cmd", cmd);
        for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
        {
            request.SetAttribute(namesAndValues[i], namesAndValues[i + 1] ?? "");
        }
        return request;
    }

    /// <summary>
    /// Sends the request and calls back with the reply element, or null when the request failed or the
    /// server refused it (its error attribute). single sets CoroutineManager.SingleNetworking meanwhile.
    /// </summary>
    public static IEnumerator post(XmlElement request, bool single, Action<XmlElement> cb)
    {
        if (single)
        {
            CoroutineManager.Instance.SingleNetworking = true;
        }
        Task<string> task = postAsync(AppConfig.getServerUrl(), request.OuterXml);
        while (!task.IsCompleted)
        {
            yield return null;
        }
        if (single)
        {
            CoroutineManager.Instance.SingleNetworking = false;
        }

        XmlElement response = null;
        try
        {
            if (task.IsFaulted)
            {
                throw task.Exception.GetBaseException();
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(task.Result);
            response = doc.DocumentElement;
            if (response.HasAttribute("error"))
            {
                Log.e(TAG, request.GetAttribute("cmd") + " refused: " + response.GetAttribute("error"));
                response = null;
            }
        }
        catch (Exception x)
        {
            Log.e(TAG, request.GetAttribute("cmd") + " failed: " + x.Message);
            response = null;
        }
        cb(response);
    }

    private static async Task<string> postAsync(string url, string body)
    {
        HttpResponseMessage reply = await client.PostAsync(url, new StringContent(body, Encoding.UTF8, "text/xml"))
            .ConfigureAwait(false);
        reply.EnsureSuccessStatusCode();
        return await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
    }
}
