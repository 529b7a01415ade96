/// <summary>
/// Emits one page that issues command M, then auto-advances to the next-page placeholder after 25.
/// </summary>
public class MyVocaEndGenerator : DataGenerator
{
    override public string toGenInternal()
    {
        TagPage endPage = new TagPage("myvoca_end");

        endPage.add(new TagCommand("M"));

        endPage.add(new TagAutoNextPage("$PAGEID_NEXT_SYMBOL$", 25));

        return new TagWriter(endPage).toGen();
    }
}
