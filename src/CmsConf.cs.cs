/*
 * Holds content-server constants and helpers that turn numeric text into an int and a content URL
 * into a folder key and a file name, each with slashes and spaces replaced by underscores.
 */
using System;

public class CmsConf
{
    public const int ACTUAL_TEST_WORDSETIDX = 100;

    public static readonly int? CONIDX_NOTICE_BOOK1 = 604668;

    public const string LORVOFEN_HOMEPAGE = "https://www.lorvofen.com";

    public const string CONTENTS = "CONTENTS";

    public const string SLASH_CONTENTS = "/CONTENTS";

    public static int getWordpartidx(int wordsetidx, int seq)
    {
        // Example: set 7, seq 3 gives 703; the id stays unique per set only while seq is 0 to 99.
        return wordsetidx * ACTUAL_TEST_WORDSETIDX + seq;
    }

    /// <summary>
    /// Returns def for a null string, unparsable text or an out-of-range number.
    /// </summary>
    public static int? parseInteger(string str, int? def)
    {
        int? result = def;
        try
        {
            if (str != null)
            {
                // Trim lets " 42 " parse as 42.
                result = int.Parse(str.Trim());
            }
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
        }

        return result;
    }

    public static string url2subdir(Uri url)
    {
        if (url == null)
        {
            return null;
        }

        string path = url.LocalPath;
        if (!path.StartsWith("/"))
        {
            path = "/" + path;
        }
        // For a path isCONTENTS accepts, the /CONTENTS prefix is cut by its length, then leading
        // slashes and the file name are removed.
        if (FnCmsCommon.isCONTENTS(path))
        {
            for (path = path.Substring(SLASH_CONTENTS.Length); path.StartsWith("/"); path = path.Substring(1))
            {
            }
            int lastSlash = path.LastIndexOf("/");
            if (lastSlash >= 0)
            {
                return cleanPath(path.Substring(0, lastSlash));
            }
            return null;
        }
        // For other paths, "/img/set 1/a.png" gives "img_set_1"; a path with no folder left gives
        // null.
        while (path.StartsWith("/"))
        {
            path = path.Substring(1);
        }
        int lastSlash2 = path.LastIndexOf("/");
        if (lastSlash2 >= 0)
        {
            return cleanPath(path.Substring(0, lastSlash2));
        }
        return null;
    }

    public static string url2filename(Uri url)
    {
        if (url == null)
        {
            return null;
        }
        string path = url.LocalPath;
        // Takes everything after the last slash: "/img/my pic.png" gives "my_pic.png".
        int lastSlash = path.LastIndexOf("/");
        if (lastSlash >= 0)
        {
            return cleanPath(path.Substring(lastSlash + 1));
        }
        return null;
    }

    private static string cleanPath(string path)
    {
        path = path.Replace("/", "_");
        path = path.Replace(" ", "_");
        return path;
    }
}
