/// <summary>
/// Joining generators into one lesson script: header, next, skip-to and last page ids.
/// </summary>
public class LinkerTests
{
    static readonly TagWriterOptions o = new TagWriterOptions();

    /// <summary>
    /// Returns the text from the first occurrence of from up to, but not including, the next
    /// occurrence of to after it. It is used to cut one page's script out of the linked lesson, and
    /// both markers must be present.
    /// </summary>
    static string Between(string s, string from, string to)
    {
        int a = s.IndexOf(from);
        return s.Substring(a, s.IndexOf(to, a) - a);
    }

    [Fact]
    public void LessonLinksNextAndSkipToIdsAndSkipsNullGenerators()
    {
        BasicWord apple = Words.Make("apple", 1), pear = Words.Make("pear", 2);
        DataGeneratorLinker linker = new DataGeneratorLinker("lesson");
        linker.add(new EntryFirstGenerator(o, apple));
        linker.add(new OnecutContentsGenerator(o, apple));
        linker.add(new EntryFirstGenerator(o, pear));
        linker.add(new OnecutContentsGenerator(o, pear));
        linker.add(new CloseGenerator(o, "Bye", null));
        // A word with no image data adds no page, so noimage never reaches the script.
        linker.add(new ImageContentsGenerator(o, new BasicWord { entry = "noimage", entryidx = 3 }));
        // A null entry inserted between apple's and pear's pages is passed over by toGen.
        linker.Insert(2, null);
        string s = linker.toGen();

        // The linked script begins with the header line and a blank line, then the first page.
        Assert.StartsWith("[[LEEDOVOCA 1.0]]\r\n\r\n[entry.first.(apple)*]", s);
        // Once pages are linked, every next and skip-to placeholder in the lesson is replaced by a
        // real page id.
        Assert.DoesNotContain("$PAGEID_NEXT_SYMBOL$", s);
        Assert.DoesNotContain("$PAGEID_SKIPTO_SYMBOL$", s);
        Assert.DoesNotContain("noimage", s);
        // A passed word goes on to the next word's entry page, not past it.
        string appleEntry = Between(s, "[entry.first.(apple)*]", "[onecut.(apple).0]");
        // Both of apple's pages must point to pear's entry page, and neither may point to the
        // close page.
        string appleOnecut = Between(s, "[onecut.(apple).0]", "[entry.first.(pear)*]");
        Assert.Contains("entry.first.(pear)*", appleEntry);
        Assert.Contains("entry.first.(pear)*", appleOnecut);
        Assert.DoesNotContain("close*", appleOnecut);
        // The last word's pages go on to the close page.
        Assert.Contains("close*", Between(s, "[onecut.(pear).0]", "[close*]"));
    }

    [Fact]
    public void LastPageIdIsFilledOnlyWithTwoOrMoreGenerators()
    {
        DataGeneratorLinker linker = new DataGeneratorLinker("precheck");
        linker.add(new PrecheckEndGenerator(o, Words.List(2)));
        linker.add(new CloseGenerator(o, "Bye", null));
        string s = linker.toGen();
        // With a page after it, the last-page placeholder resolves to the close page.
        Assert.DoesNotContain("$PAGEID_LAST_SYMBOL$", s);
        Assert.Contains("close*", Between(s, "[precheck_sendall]", "[close*]"));

        DataGeneratorLinker single = new DataGeneratorLinker("one");
        single.add(new PrecheckEndGenerator(o, Words.List(2)));
        // A lone generator has nothing to link to, so its last and next placeholders stay in the
        // output.
        Assert.Contains("$PAGEID_LAST_SYMBOL$", single.toGen());
        Assert.Contains("$PAGEID_NEXT_SYMBOL$", single.toGen());
    }

    [Fact]
    public void GeneratorWithoutOutputIsNotAdded()
    {
        DataGeneratorLinker linker = new DataGeneratorLinker("empty");
        // add returns false and stores nothing both for a generator whose toGen gives null and for
        // null itself. A linker left empty gives a null script.
        Assert.False(linker.add(new MyVocaCheckGenerator(o, Words.List(0))));
        Assert.False(linker.add(new RestudyContentsGenerator(o, Words.List(0))));
        Assert.False(linker.add((DataGenerator)null));
        Assert.Empty(linker);
        Assert.Null(linker.toGen());
    }
}
