/// <summary>
/// Builds a single page that issues GCn unless the options are FROM_STUDYCHECK or without-stop,
/// then auto-advances to the next-page placeholder after 50 and returns the generated tag text.
/// </summary>
public class GuessAndCheckEndGenerator : DataGenerator
{
    private TagWriterOptions options;


    public GuessAndCheckEndGenerator(TagWriterOptions options) : base()
    {
        this.options = options;
    }



    override public string toGenInternal()
    {
        TagPage guessAndCheckEndPage = new TagPage("guess&check_end");

        if (options != TagWriterOptions.FROM_STUDYCHECK && !options.isWithoutStop())
        {
            guessAndCheckEndPage.add(new TagCommand("GCn"));

        }
        guessAndCheckEndPage.add(new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$", 50));

        return new TagWriter(guessAndCheckEndPage).toGen();
    }


}
