/// <summary>
/// Emits a single check page. It sends the learner back to the study-check page when the selection
/// counter is 0, and otherwise moves to the next-page symbol after 50.
/// </summary>
public class StudycheckEndGenerator : DataGenerator {

    private TagWriterOptions options;

    public StudycheckEndGenerator(TagWriterOptions options) {
        this.options = options;
    }

    public override string toGenInternal() {
        var tagLeedo = new TagLeedo("studycheck_end");

        var page = new TagPage("studycheck_check");

        page.add((new TagConfig()).withAutoPassPage(AppTagWriterConf.getStudycheckPageName(), new Condition(AppTagWriterConf.getStudycheckCntVar(), ConditionSign.EQUALS, "0")));
        page.add(new TagAutoNextPage(Names.PAGEID_NEXT_SYMBOL, 50));

        tagLeedo.add(page);

        return new TagWriter(tagLeedo).toGen();
    }

    private string getStudycheckEndPageName() {
        return "studycheck_end";
    }
}
