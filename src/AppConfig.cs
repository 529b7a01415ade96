using System;

/// <summary>
/// The app's settings: logging, the device description, the screen size and the server address.
/// </summary>
public static class AppConfig
{
    public const bool USE_LOG_REAL = true;

    public static string getDevice()
    {
        return Environment.OSVersion.ToString();
    }

    public static float getScreenWidth()
    {
        return 1280;
    }

    public static float getScreenHeight()
    {
        return 720;
    }

    /// <summary>
    /// The environment variable APP_SERVER_URL, read on every call, else the local server.
    /// </summary>
    public static string getServerUrl()
    {
        string url = Environment.GetEnvironmentVariable("APP_SERVER_URL");
        return string.IsNullOrEmpty(url) ? "http://127.0.0.1:8282/" : url;
    }
}
