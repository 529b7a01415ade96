/*
 * Checks CmsConf's static helpers against fixed inputs: building a word-part index, parsing
 * integers with a fallback, and turning URLs into cache folder and file names. It also checks
 * CourseType lookup by name.
 */
using System;

/// <summary>
/// CmsConf's ids, parsing and cache paths, and CourseType lookups.
/// </summary>
public class CmsConfTests
{
    [Fact]
    public void WordpartIndexAndIntegerParsing()
    {
        // The expected 1207 shows that 12 and 7 combine as 12 * 100 + 7.
        Assert.Equal(1207, CmsConf.getWordpartidx(12, 7));
        Assert.Equal(42, CmsConf.parseInteger(" 42 ", -1));
        Assert.Equal(-1, CmsConf.parseInteger("4x", -1));
        Assert.Null(CmsConf.parseInteger(null, null));
        // A number too large for an int gives the fallback, just as text that is not a number
        // does.
        Assert.Equal(-1, CmsConf.parseInteger("99999999999", -1));
    }

    [Fact]
    public void UrlToCacheFolderAndFileName()
    {
        Uri contents = new Uri("https://cdn.example.com/CONTENTS/word/img/apple.png?v=2");
        // The folder path after CONTENTS becomes "word_img". The query string is dropped from the
        // file name.
        Assert.Equal("word_img", CmsConf.url2subdir(contents));
        Assert.Equal("apple.png", CmsConf.url2filename(contents));
        Assert.Equal("media_audio", CmsConf.url2subdir(new Uri("https://cdn.example.com/media/audio/a.mp3")));
        Uri spaced = new Uri("http://files.example.org/media/audio/set 2/harbor bay.mp3");
        // Spaces in the folder and file names become underscores.
        Assert.Equal("media_audio_set_2", CmsConf.url2subdir(spaced));
        Assert.Equal("harbor_bay.mp3", CmsConf.url2filename(spaced));
        Assert.Null(CmsConf.url2subdir(null));
    }

    [Fact]
    public void CourseTypeLookup()
    {
        Assert.Same(CourseType.TONGTRANS_DEMO, CourseType.get("tongtrans_demo"));
        Assert.True(CourseType.get("tongtrans_demo").IsDemo());
        Assert.False(CourseType.COURSE.IsDemo());
        Assert.Equal("wordpart", CourseType.getLabel("wordpart"));
        Assert.Null(CourseType.get("nope"));
        // An unknown name gives null from get and "-" from getLabel.
        Assert.Equal("-", CourseType.getLabel("nope"));
    }
}
