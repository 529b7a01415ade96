/*
 * Emits one connector page whose id ends in "*", which DataGeneratorLinker offers to earlier
 * generators as their skip-to target. With incorrect_cnt at 0 it passes to the skip-to page;
 * otherwise it moves on to the next page after 10.
 */
using System;

public class BasicTestSubConnectGenerator : DataGenerator {
    private TagWriterOptions options;

    public BasicTestSubConnectGenerator(TagWriterOptions options):base() {

		this.options = options;
    }

    public override String toGenInternal() {

		TagPage mainPage = new TagPage("basictest_2nd_connect*");
        mainPage.setAutoPassPage("$PAGEID_SKIPTO_SYMBOL$", new Condition("incorrect_cnt", ConditionSign.EQUALS, "0"));
        mainPage.addAutoNextPage("$PAGEID_NEXT_SYMBOL$", 10);

        return new TagWriter(mainPage).toGen();
    }



}
