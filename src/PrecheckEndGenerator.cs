/*
 * Emits three chained pages that close the precheck. The first issues command "P" and moves on
 * after 25. The second jumps to the send-all page when correct_cnt equals the number of words, and
 * otherwise heads to the next-page symbol. The send-all page issues two commands and then goes to
 * the last-page symbol.
 */
using System.Collections.Generic;

public class PrecheckEndGenerator : DataGenerator {

    private TagWriterOptions options;
    private List<BasicWord> words;

    public PrecheckEndGenerator(TagWriterOptions options, List<BasicWord> words) {
        this.options = options;
        this.words = words;
    }

    public override string toGenInternal() {

        var tagLeedo = new TagLeedo("precheck_end");

        tagLeedo.add(makePage1());
        tagLeedo.add(makePage2());
        tagLeedo.add(makePage3());

        return new TagWriter(tagLeedo).toGen();
    }

    private static string NAME1 = "precheck_end1";
    private static string NAME2 = "precheck_end2";
    private static string NAME3 = "precheck_sendall";

    private TagPage makePage1() {
        var tagPage = new TagPage(NAME1);

        tagPage.add(new TagCommand("P"));
        tagPage.add(new TagAutoNextPage(NAME2, 25));

        return tagPage;
    }
    private TagPage makePage2() {
        var tagPage = new TagPage(NAME2);

        // The target count is the word list's size at generation time, so words must not be null
        // when this page is built.
        tagPage.setAutoPassPage(NAME3, new Condition("correct_cnt", ConditionSign.EQUALS, words.Count.ToString()));
        tagPage.add(new TagAutoNextPage(Names.PAGEID_NEXT_SYMBOL, 25));

        return tagPage;
    }
    private TagPage makePage3() {
        var tagPage = new TagPage(NAME3);

        tagPage.add(new TagCommand("GCn"));
        tagPage.add(new TagCommand("B"));
        tagPage.add(new TagAutoNextPage(Names.PAGEID_LAST_SYMBOL, 25));

        return tagPage;
    }
}
