/*
 * Base class for the page generators. A subclass supplies toGenInternal, and this class caches the
 * markup, reads the first page id from it and replaces the next-page and skip-to placeholders with
 * real ids when pages are chained. A page id is the text between the first "[" and its "]", and an
 * id ending in "*" marks a skip-to target.
 */
using System;
using System.Text.RegularExpressions;


public abstract class DataGenerator
{
    public const string lineSeparator = "\r\n";
    public const string PAGEID_NEXT_SYMBOL = "$PAGEID_NEXT_SYMBOL$";
    public const string PAGEID_SKIPTO_SYMBOL = "$PAGEID_SKIPTO_SYMBOL$";
    protected string genstring;
    protected string skipto_pageid;

    public abstract String toGenInternal();

    public String getFirstPageid()
    {
        // Markup beginning "[basictest.end]" gives "basictest.end"; without a "[" the method
        // returns null.
        int s = getGenstring().IndexOf("[");
        int e = getGenstring().IndexOf("]", s + 1);
        if (s >= 0 && e >= 0)
        {
            return getGenstring().Substring(s + 1, e - (s + 1));
        }
        return null;
    }

    public String findFirstSkiptoPageid()
    {
        if (getGenstring() != null)
        {
            // Finds the first "*]" after the first "[". For "[close*]" it returns "close*",
            // keeping the star.
            int s = getGenstring().IndexOf("[");
            int e = getGenstring().IndexOf("*]", s + 1);
            if (s >= 0 && e >= 0)
            {
                return getGenstring().Substring(s + 1, (e + 1) - (s + 1));
            }
        }
        return null;
    }

    public String getSkiptoPageid()
    {
        return skipto_pageid;
    }

    public void setSkiptoPageid(String skipto_pageid)
    {
        this.skipto_pageid = skipto_pageid;
    }

    public String getGenstring()
    {
        // Generates only when nothing is cached, and a null result is not cached, so it
        // regenerates on every call.
        if (genstring == null) genstring = toGen();
        return genstring;
    }

    public String toGen()
    {
        // Always regenerates and overwrites the cache. A randomizing generator such as the quiz
        // gives new output each time.
        genstring = toGenInternal();
        return genstring;
    }

    public String symbol2real(String next_pageid, String skipto_pageid)
    {
        // The cached string itself stays unchanged, and a null argument leaves its placeholder in
        // place.
        String genstring = this.getGenstring();
        if (genstring == null) return genstring;
        if (next_pageid != null)
            genstring = FlashXmlFunc.replaceAll(genstring, PAGEID_NEXT_SYMBOL, next_pageid);
        if (skipto_pageid != null)
            genstring = FlashXmlFunc.replaceAll(genstring, PAGEID_SKIPTO_SYMBOL, skipto_pageid);
        return genstring;
    }

    public String toString()
    {
        return toGen();
    }

    /// <summary>
    /// Scales a 1280 by 720 coordinate to a 0 to 1000 range with truncating integer division: x 640
    /// gives 500, and y 360 gives 500.
    /// </summary>
    public static int getVx(int x) { return ((x * 1000) / 1280); }
    public static int getVy(int y) { return ((y * 1000) / 720); }

    public Boolean isValid(String str)
    {
        return !(str == null || str.Trim().Equals(""));
    }

    public static String toEnglishOnlyFileName(String str)
    {
        // Drops every character except ASCII letters, digits and spaces, then turns spaces into
        // underscores and lowercases the result: "Hello, World!" gives "hello_world".
        str = Regex.Replace(str, "[^A-Z a-z0-9]", "");
        str = Regex.Replace(str, "[ ]", "_").ToLower();
        return str;
    }

}
