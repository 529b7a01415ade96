/// <summary>
/// Emits one retry page that zeroes correct_cnt and incorrect_cnt and is set to pass on to the next
/// page when incorrect_cnt is 0. Otherwise it moves to the given retry page, or to the next page
/// when that is null.
/// </summary>
public class BasicTestRetryGenerator : DataGenerator {
    private string restryPage;
    public BasicTestRetryGenerator(string restryPage) :base() {
        this.restryPage = restryPage;
    }

    public override string toGenInternal() {
        TagPage mainPage = new TagPage("basictest.retry");
        mainPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition("incorrect_cnt", ConditionSign.EQUALS, "0"));
        mainPage.add(new TagSetVar("correct_cnt", "0"));
        mainPage.add(new TagSetVar("incorrect_cnt", "0"));

        mainPage.add(new TagAutoNextPage(restryPage != null ? restryPage : "$PAGEID_NEXT_SYMBOL$"));
        return new TagWriter(mainPage).toGen();
    }
}
