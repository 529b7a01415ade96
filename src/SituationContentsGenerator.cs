/// <summary>
/// Builds the situated-learning page for one word, plus a play-done page when the first situation
/// has a movie. With no situations the page is added with no content. A word that is already PASS
/// auto-passes to the next-page symbol. Otherwise the page shows the word's first image after a
/// delay and, outside automation, the movie and a replay button, both routing to the play-done page
/// when the media ends.
/// </summary>
public class SituationContentsGenerator : DataGenerator {

    private TagWriterOptions options;
    private BasicWord word;

    public SituationContentsGenerator(TagWriterOptions options, BasicWord word) {
        this.options = options;
        this.word = word;
    }

    private string getPageid() {
        return "situation." + AppTagWriterConf.entry2line(word.getEntry());
    }

    private string getPageid_playdone() {
        // The suffix is appended before entry2line, so it is converted along with the entry.
        return "situation." + AppTagWriterConf.entry2line(word.getEntry() + ".playdone");
    }

    public override string toGenInternal() {
        var tagLeedo = new TagLeedo("situation");

        var page = new TagPage(getPageid());
        TagPage donePage = null;

        if (word.getSituationSize() > 0) {
            page.setAutoPassPage(Names.PAGEID_NEXT_SYMBOL, new Condition(AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value), ConditionSign.EQUALS, Values.PASS));

            page.add(new TagImage(images.LEARNING_BG_PNG));

            if (word.getImageUrl_forService(0) != null) {
                page.add(new TagImage(word.getImageUrl_forService(0)).withDelay((int)(1000 * options.getShortRate())).withBorder(30).withPosition(new Position(500, 500, 800, 800, false)));
            }

            // Only the first situated learning is used, whatever getSituationSize reports.
            if (word.situatedLearnings[0].hasMovieUrl()) {
                if (!options.IsAutomation()) {
                    page.add(new TagMovie(word.situatedLearnings[0].getMovieUrl_forService()).withMediaNextPage(getPageid_playdone()));

                    var tagImage = new TagImage(system.replaybutton).withDelay((int)(1000 * options.getShortRate()));
                    tagImage.withClickMedia(word.situatedLearnings[0].getMovieUrl_forService()).withMediaNextPage(getPageid_playdone());
                    page.add(tagImage);
                }

                //자동화 할 때, 영상 때문에 데이터처리가 멈추는 문제가 있어서, 강제로 넘어가도록 수정
                page.addAll(AppTagWriterConf.getNextButton(options, Names.PAGEID_NEXT_SYMBOL, (int)(500 * options.getShortRate())));

                // The play-done page is auto-pile and holds just a next button; it is emitted only
                // when it was created here.
                donePage = new TagPage(getPageid_playdone());
                donePage.setAutoPile(true);
                donePage.addAll(AppTagWriterConf.getNextButton(options, Names.PAGEID_NEXT_SYMBOL, (int)(500 * options.getShortRate())));
            }
        }

        tagLeedo.add(page);

        if (donePage != null) {
            tagLeedo.add(donePage);
        }

        return new TagWriter(tagLeedo).toGen();
    }
}
