/*
 * Exercises TagPageObject, which turns a TagPage of tags into scene objects, through layout,
 * special page kinds, sorting and binding, page changes and paging, clicks, text setup, recording,
 * variables, movies and backgrounds. Most tests build a TagPage, load it with load (construct,
 * loadTags, three frames) and check the resulting TagObject views by position, label, font,
 * sprite, effects and the next page given to TagPlayer. frames advances the host and then
 * EffectManager in the same order as the app loop, so effects only move while frames run. The
 * constructor resets the engine and clears TagPlayer's next page before each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The jobs of the page view, each run through TagPageObject as the app uses it, on the
/// engine stand-in.
/// </summary>
public class TagPageObjectTests
{
    public TagPageObjectTests()
    {
        // Clearing the next page first means nextPage() reports only what the running test caused.
        EngineHost.Reset();
        TagPlayer.getInstance().setNextPageInfo(null);
    }

    // frames of the app's loop: the host's frame, then the effects (GameMain.DoGame runs them)
    private static void frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineHost.RunFrame();
            Singleton<EffectManager>.Instance.ProcessEffects();
        }
    }

    private static TagPageObject load(TagPage page)
    {
        TagPageObject tpo = new TagPageObject(page, true);
        tpo.loadTags();
        // Three frames let loading and the first effects settle before anything is checked.
        frames(3);
        return tpo;
    }

    // the text views (TagTextObject is internal to the app)
    private static List<TagObject> textsOf(TagPageObject tpo)
    {
        // Text views are picked out by their tag type, since their view class can't be named here.
        return tpo.getList().Where(o => o.getTag() is TagText).ToList();
    }

    private static TagImageObject view(TagPageObject tpo, TagImage tag)
    {
        return tpo.getList().OfType<TagImageObject>().First(o => o.getTagImage() == tag);
    }

    private static void click(TagPageObject tpo, TagImage tag)
    {
        view(tpo, tag).GetComponent<Button>().onClick.Invoke();
    }

    // where the object stands in the page frame (from the top-left, y down)
    private static Vector2 at(Component o)
    {
        // GetX and GetY measure from the top-left with y growing down, so the page centre reads
        // (640, 360).
        return new Vector2(Util.GetX(o.transform), Util.GetY(o.transform));
    }

    private static string nextPage()
    {
        NextPageInfo info = TagPlayer.getInstance().getNextPageInfo();
        // Returns null while no page change has been requested.
        return info == null ? null : info.getPageid();
    }

    [Fact]
    public void LaysOutAPageWithItsConfigSoundAndAutoNext()
    {
        TagPlayer.getInstance().setVar("t1.name", "Kim");
        TagPlayer.getInstance().setVar("t1.pass", "no");
        TagPage page = new TagPage("word.cat");
        // The auto-pass condition is read when the tags load. The unloaded object reports none,
        // and after t1.pass becomes yes the loaded one reports p.pass.
        page.setAutoPassPage("p.pass", new Condition("t1.pass", ConditionSign.EQUALS, "yes"));
        // Design coordinates are scaled 1.28 across and 0.72 down: x 250 becomes 320 and y 840
        // becomes 604.8. Font 50 × 0.72 gives 36, and ${t1.name} is filled from the variable.
        page.add(new TagText("Hi ${t1.name}").withPosition(250, 840).withFont(50, "#ff0000"));
        TagSound sound = new TagSound("/CONTENTS/s/cat.mp3");
        page.add(sound);
        TagImage image = new TagImage("/CONTENTS/i/cat.png");   // no position: the centre
        page.add(image);
        // Auto-next with 1500; the next page stays unset until frames run, and after 45 frames it
        // is p.auto.
        page.add(new TagAutoNextPage("p.auto", 1500));

        Assert.Null(new TagPageObject(page, true).getAutoPassPage());
        TagPlayer.getInstance().setVar("t1.pass", "yes");
        TagPageObject tpo = load(page);
        Assert.Equal("p.pass", tpo.getAutoPassPage());

        TagObject text = textsOf(tpo).Single();
        Assert.Equal("Hi Kim", text.Label.text);
        Assert.Equal(36, text.Label.fontSize);
        Assert.Equal(new Color(1, 0, 0), text.Label.color);
        Assert.Equal(new Vector2(320, 604.8f), at(text));
        // config, text, sound, image + an auto-next: the content sound and image are paired
        Assert.Same(image, sound.PairImage);
        Assert.True(image.Loaded && sound.Loaded);
        TagImageObject picture = view(tpo, image);
        Assert.Equal("cat", picture.Image.sprite.name);
        Assert.Equal(new Vector2(640, 360), at(picture));
        Assert.Equal(new Vector3(0, -2), picture.Label.transform.localPosition);   // on its centre, 2 lower
        Assert.True(tpo.getList().OfType<TagSoundObject>().Single().GetComponent<AudioSource>().isPlaying);
        Assert.Null(nextPage());
        frames(45);
        Assert.Equal("p.auto", nextPage());
    }

    [Fact]
    public void LaysOutSpecialPages()
    {
        TagPage end = new TagPage("basictest.end");
        end.add(new TagText("Done").withPosition(500, 330).withFont(50, "#616161"));
        end.add(new TagText("All words").withPosition(500, 450).withFont(50, "#cccccc"));
        List<TagObject> texts = load(end).getList();
        // On basictest.end the first text's font 50 becomes 30, and the second text gets an
        // etymology_puple background.
        Assert.Equal(30, texts[0].Label.fontSize);
        Assert.Equal("etymology_puple", texts[1].transform.Find("text_bg").GetComponent<RawImage>().texture.name);

        // the first etymology page's title heads every later kind
        TagPage first = new TagPage("etymology.(cat).first");
        first.add(new TagText("cat").withPosition(500, 350).withFont(100, "black"));
        // The first etymology page lifts its title 100 above the mapped y of 350, checked to two
        // decimal places.
        Assert.Equal(TagObject.getRealy(350) - 100, Util.GetY(load(first).getList()[0].transform), 2);
        foreach (string kind in new[] { "meaning.0", "image.0", "etymology last" })
        {
            TagPage part = new TagPage("etymology.(cat)." + kind);
            for (int i = 0; i < 3; i++)
            {
                part.add(new TagText("part" + i).withPosition(500, 600).withFont(40, "white"));
            }
            TagImage third = new TagImage("sys_images/pic.png").withPosition(new Position(500, 500));
            if (kind == "image.0")
            {
                part.addAll(new List<Tag> { new TagImage("sys_images/a.png"), new TagImage("sys_images/b.png"), third });
            }
            load(part).release(null);   // loaded again (going back), it lays out the same
            TagPageObject again = load(part);
            List<TagObject> list = again.getList();
            // The title view comes first in size 50 and black, and the first part text sits 75
            // right and 150 down from its mapped position.
            Assert.Equal("cat", list[0].getLabel());
            Assert.Equal(50, list[0].Label.fontSize);
            Assert.Equal(Color.black, list[0].Label.color);
            Assert.Equal(new Vector2(TagObject.getRealx(500) + 75, TagObject.getRealy(600) + 150), at(list[1]));
            if (kind == "image.0")
            {
                Assert.Equal(new Vector2(640, 446), at(view(again, third)));   // at 64 %, then moved
            }
            if (kind == "etymology last")
            {
                // On the last etymology page the part texts at list[1] and list[3] get the
                // etymology_puple and etymology_yellow backgrounds.
                Assert.Equal("etymology_puple", list[1].transform.Find("text_bg").GetComponent<RawImage>().texture.name);
                Assert.Equal("etymology_yellow", list[3].transform.Find("text_bg").GetComponent<RawImage>().texture.name);
            }
        }

        TagPage quiz = new TagPage("precheck.quiz");
        TagImage item = new TagImage("sys_images/quiz_item_1.png");
        TagImage correct = new TagImage("sys_images/quiz_correct_1.png");
        TagImage title = new TagImage("sys_images/precheck_title.png");
        TagImage card = new TagImage("sys_images/precheck_card.png");
        quiz.addAll(new List<Tag> { item, correct, title, card });
        TagPageObject tpo = load(quiz);
        // On precheck.quiz the item image is sized 423 by 89 and its toggled sprite keeps the same
        // name. Only the correct image shows good_job, the title image is labelled Pre-Check, and
        // the card's label uses Pretendard_Light.
        Assert.Equal(new Vector2(423, 89), view(tpo, item).Image.rectTransform.sizeDelta);
        Assert.Equal("quiz_item_1", view(tpo, item).Toggled.sprite.name);
        Assert.True(view(tpo, correct).Image.transform.Find("good_job").gameObject.activeSelf);
        Assert.False(view(tpo, item).Image.transform.Find("good_job").gameObject.activeSelf);
        Assert.Equal("Pre-Check", view(tpo, title).Label.text);
        Assert.Same(view(tpo, card).Pretendard_Light, view(tpo, card).Label.font);
    }

    [Fact]
    public void SortsBindsMergesRemovesAndReleases()
    {
        TagPage page = new TagPage("word.layers");
        TagImage car = new TagImage("sys_images/car.png").withLayer(5).addEffect(EffectType.SHUTTLE, "+100", "+0", "2").withClickMedia("sys_audios/horn.mp3");
        car.addEffect(EffectType.ZOOM_MOVE_FROM, "+0", "+0");   // no scales: no zoom-move
        car.withID("car");
        // The wheel is bound to car by id, so it moves along with the car.
        TagImage wheel = new TagImage("sys_images/wheel.png").withLayer(2).withBindID("car");
        TagImage road = new TagImage("sys_images/road.png");   // no layer: 0
        page.addAll(new List<Tag> { car, wheel, road });
        TagPageObject tpo = load(page);
        tpo.sortAndReconfig();
        // sortAndReconfig orders the views by layer, lowest first: road (0), wheel (2), car (5).
        Assert.Equal(new Tag[] { road, wheel, car }, tpo.getList().Select(o => o.getTag()));
        TagObject carView = tpo.findByID("car");
        Assert.Same(car, carView.getTag());

        // the shuttle moves the car; the wheel bound to it moves along
        Assert.Equal(new Vector2(640, 360), at(carView));
        click(tpo, car);
        frames(20);
        // After the click and 20 frames the car and the wheel both stand at 740, which is centre
        // 640 plus the shuttle's +100.
        Assert.Equal(new Vector2(740, 360), at(carView));
        Assert.Equal(new Vector2(740, 360), at(view(tpo, wheel)));

        TagPage pile = new TagPage("word.pile");
        pile.setAutoPile(true);
        pile.add(new TagText("more").withPosition(500, 900).withFont(40, "black"));
        // Adding the auto-pile page appends its views after the three already present, so more
        // lands at index 3.
        tpo.add(load(pile));
        Assert.Equal("more", tpo.getList()[3].getLabel());

        // An empty id removes nothing. Removing car destroys its view, which Unity's overloaded ==
        // then reports as null.
        Assert.False(tpo.remove(""));
        Assert.True(tpo.remove("car"));
        Assert.Null(tpo.findByID("car"));
        Assert.True(carView == null);

        TagPage sounds = new TagPage("word.sounds");
        sounds.add(new TagSound("sys_audios/bgm.mp3"));
        sounds.add(new TagSound("sys_audios/voice.mp3"));
        TagPageObject soundPage = load(sounds);
        List<TagObject> players = new List<TagObject>(soundPage.getList());
        // Release keeps a playing sound whose file is in the given list and destroys the rest, and
        // the page's list becomes null.
        soundPage.release(new List<Tag> { new TagSound("sys_audios/bgm.mp3") });
        Assert.True(players[0] != null && players[0].GetComponent<AudioSource>().isPlaying);
        Assert.True(players[1] == null);
        Assert.Null(soundPage.getList());
    }

    [Fact]
    public void ChangesPageAndPagesAGroup()
    {
        TagPage one = new TagPage("word.1");
        one.add(new TagText("float").withPosition(500, 840).withFont(40, "black").addEffect(EffectType.FLOATING));
        one.add(new TagText("stay").withPosition(500, 200).withFont(40, "black"));
        TagPageObject first = load(one);

        TagPage two = new TagPage("word.2");
        TagImage dog = new TagImage("CONTENTS/i/dog.png").addEffect(EffectType.FLOATING);
        TagImage near = new TagImage("CONTENTS/i/a.png").withPosition(new Position(500, 300));
        TagImage far = new TagImage("CONTENTS/i/b.png").withPosition(new Position(1500, 300));
        near.addGroup(new Group("group1"));
        far.addGroup(new Group("group1"));
        TagImage right = (TagImage)AppTagWriterConf.getRightButton(Names.PAGEID_PAGING_RIGHT, 0, 983, 500, "group1")[0];
        TagImage left = (TagImage)AppTagWriterConf.getLeftButton(Names.PAGEID_PAGING_LEFT, 0, 17, 500, "group1")[0];
        two.addAll(new List<Tag> { dog, near, far, right, left });
        TagPageObject second = load(two);

        NextPageInfo info = new NextPageInfo("word.2", true);
        // onDisapear hands the FLOATING text over to the second page, and the plain text is left
        // behind.
        first.onDisapear(info, second);
        TagObject carried = textsOf(second).Single();
        Assert.Equal("float", carried.getLabel());
        first.release(null);   // the old page leaves the carried text to the new one
        Assert.True(carried != null && second.getList().Contains(carried));
        second.onAppear(info);
        frames(2);
        Assert.True(Util.GetY(view(second, dog).transform) > 360);   // floats up into place
        frames(10);
        Assert.Equal(new Vector2(640, 360), at(view(second, dog)));

        second.drawSprite();
        // drawSprite shows only the arrow that has a page to go to: the right arrow on the first
        // page and the left after paging.
        Assert.True(view(second, right).gameObject.activeSelf);
        Assert.False(view(second, left).gameObject.activeSelf);
        second.pagingTo(PagingDirection.RIGHT, null);
        frames(6);
        // Paging right shifts the group by 1280. The far image, at design x 1500 (mapped 1920),
        // lands at 640, and the near one moves from 640 to -640.
        Assert.Equal(640f, Util.GetX(view(second, far).transform), 2);
        Assert.Equal(-640f, Util.GetX(view(second, near).transform), 2);
        Assert.False(view(second, right).gameObject.activeSelf);
        Assert.True(view(second, left).gameObject.activeSelf);
        second.release(null);
        Assert.True(carried == null);
    }

    [Fact]
    public void ClicksImages()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            TagPage page = new TagPage("word.click");
            TagImage locked = new TagImage("sys_images/okbutton.png").addEffect(EffectType.BULDING);
            // The button can be clicked only when t5.open equals 1. Otherwise the error text shows
            // as a toast and no next page is set.
            locked.setClickable("t5.open", ConditionSign.EQUALS, "1");
            locked.setClickableError("Listen first");
            locked.setClickPage(new NextPage("p.next"));
            TagImage back = (TagImage)AppTagWriterConf.getLeftButton("p.prev", 0)[0];
            TagImage card = new TagImage("sys_images/card.png", "sys_images/card_on.png");
            card.addClickSetvar("t5.pick", "yes", "no");
            card.setSelected(true);
            TagImage tick = new TagImage("sys_images/tick.png");   // one image: no checked look
            tick.addClickSetvar("t5.tick", "yes", "no");
            TagImage translate = (TagImage)AppTagWriterConf.getTranslation("^Hello^ world")[0];
            page.addAll(new List<Tag> { locked, back, card, tick, translate, new TagImage("sys_images/ety_box.png") });
            page.addAll(AppTagWriterConf.getTopBar("Set 1", 0));
            TagPlayer.getInstance().setVar("t5.open", "0");
            TagPageObject tpo = load(page);

            click(tpo, locked);
            Assert.Contains("Toast: Listen first", log.ToString());
            Assert.Null(nextPage());
            TagPlayer.getInstance().setVar("t5.open", "1");
            click(tpo, locked);
            Assert.Equal("p.next", nextPage());
            // A click page is stored as not a next move, unlike the left button checked below.
            Assert.False(TagPlayer.getInstance().getNextPageInfo().isNext());
            Assert.Contains(Singleton<EffectManager>.Instance.GetEffectList(view(tpo, locked).gameObject), e => e is MyBulgingEffect);

            click(tpo, back);
            frames(2);
            Assert.Equal("p.prev", nextPage());
            Assert.True(TagPlayer.getInstance().getNextPageInfo().isNext());   // BUTTON_LEFT
            Assert.True(view(tpo, back).GetComponent<AudioSource>().isPlaying);

            Toggle toggle = view(tpo, card).GetComponent<Toggle>();
            Assert.True(toggle.isOn);
            Assert.Equal("yes", TagPlayer.getInstance().getVar("t5.pick"));
            toggle.isOn = false;
            Assert.Equal("no", TagPlayer.getInstance().getVar("t5.pick"));
            // A single-image tag still gets a Toggle, and it writes its variable like the
            // two-image card.
            view(tpo, tick).GetComponent<Toggle>().isOn = true;
            Assert.Equal("yes", TagPlayer.getInstance().getVar("t5.tick"));

            // The translation click adds two overlay objects, a band and a label, with the
            // ^-marked word coloured in the label.
            click(tpo, translate);
            List<GameObject> overlay = Screenton<ScreenLearn>.Instance.TransObjects;
            Assert.Equal(2, overlay.Count);
            frames(2);
            Assert.Equal(new Vector3(12.8f, 1.44f, 1), overlay[0].transform.localScale);   // the band: 1280x144 of a 100x100 sprite
            Assert.Equal("<color=#7663e6>Hello</color> world", overlay[1].GetComponent<TagObject>().Label.text);
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    [Fact]
    public void SetsTexts()
    {
        TagPlayer.getInstance().setVar("t6.user", "Kim");
        TagPage page = new TagPage("prechecktest.1");
        page.add(new TagText("Hi ${t6.user}!").withPosition(500, 200).withFont(50, "black"));
        // The delay of 500 and 2000 adds a show and a hiding effect alongside the blink.
        page.add(new TagText("bold").withPosition(500, 300).withFont(50, "black", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold).withDelay(500, 2000).addEffect(EffectType.BLINK));
        // Texts starting with 아는 단어 and with Set ignore the given (100, 100), which would map to
        // (128, 72). They are placed at the top centre and at (640, 120).
        page.add(new TagText("아는 단어 12").withPosition(100, 100).withFont(40, "black"));
        page.add(new TagText("Set 3").withPosition(100, 100).withFont(40, "black"));
        // MOVE_FROM +200 starts the text 200 screen units right, at 840 rather than 640 + 256, and
        // slides it to 640 within 16 frames.
        page.add(new TagText("slide").withPosition(500, 500).withFont(40, "black").addEffect(EffectType.MOVE_FROM, "+200", "0", "2"));
        page.add(new TagText("no font").withPosition(500, 600));
        TagPageObject tpo = new TagPageObject(page, true);
        tpo.loadTags();
        List<TagObject> texts = textsOf(tpo);

        Assert.Equal("Hi Kim!", texts[0].Label.text);
        // Without a named font, this page kind's texts use JalnanOTF.
        Assert.Equal("JalnanOTF", texts[0].Label.font.name);
        Assert.Equal("NEX_ON_Lv1_Gothic_Low_OTFBold", texts[1].Label.font.name);
        List<JEffect> effects = Singleton<EffectManager>.Instance.GetEffectList(texts[1].gameObject);
        Assert.Contains(effects, e => e is ShowEffect);
        Assert.Contains(effects, e => e is HidingEffect);
        Assert.Contains(effects, e => e is BlinkEffect);
        Assert.Equal(new Vector2(640, 50), at(texts[2]));   // the top centre
        Assert.Equal(TextAnchor.MiddleCenter, texts[2].Label.alignment);
        Assert.Equal(new Vector2(640, 120), at(texts[3]));
        Assert.Equal(840f, Util.GetX(texts[4].transform), 2);
        frames(16);
        Assert.Equal(640f, Util.GetX(texts[4].transform), 2);
        Assert.True(texts[1].gameObject.activeSelf);   // shown at 0.5 s, and blinking since
        // Partway through the blink, the alpha is expected between 0.4 and 0.55.
        Assert.InRange(texts[1].Label.color.a, 0.4f, 0.55f);
        Assert.Equal("no font", texts[5].Label.text);
    }

    [Fact]
    public void RecordsPlaysAndSavesTakes()
    {
        // Random names keep runs from clashing over the files written to the temp folder.
        string take = "take-" + Guid.NewGuid() + ".wav";
        string all = "all-" + Guid.NewGuid() + ".wav";
        TagPage page = new TagPage("speaking.1");
        TagImage listen = new TagImage("sys_images/listen.png").withClickMedia("CONTENTS/a/model.mp3").withExtension(new Extension(ExtensionType.RECORD_LISTEN));
        TagImage start = new TagImage("sys_images/rec.png").withExtension(new Extension(ExtensionType.RECORD_START));
        TagImage play = new TagImage("sys_images/play.png").withExtension(new Extension(ExtensionType.RECORD_PLAY));
        // The save extension names the take file and the combined file; both are looked up in the
        // temp folder later.
        TagImage save = new TagImage("sys_images/save.png").withExtension(new Extension(ExtensionType.RECORD_SAVE, take, all));
        TagImage final = new TagImage("sys_images/final.png").withExtension(new Extension(ExtensionType.RECORD_FINAL));
        page.addAll(new List<Tag> { listen, start, play, save, final });
        TagPageObject tpo = load(page);
        AudioSource player = tpo.getAudioRecorder().GetComponent<AudioSource>();

        click(tpo, listen);
        Assert.True(player.isPlaying && player.clip.name == "model");
        click(tpo, start);
        // Fifteen frames of recording give a take of about half a second, as the size check below
        // expects.
        frames(15);
        click(tpo, save);
        click(tpo, final);
        click(tpo, play);
        Assert.True(player.isPlaying && player.clip.name == "recording");
        tpo.release(null);
        Assert.True(player.gameObject == null);   // the recorder goes with its page
        try
        {
            long takeBytes = new FileInfo(Path.Combine(Path.GetTempPath(), take)).Length;
            Assert.InRange(takeBytes, 44 + 2 * 22000, 44 + 2 * 22100);   // 0.5 s at 44.1 kHz, 16 bits
            Assert.Equal(takeBytes + 2 * 44100, new FileInfo(Path.Combine(Path.GetTempPath(), all)).Length);   // + the 1 s model
        }
        finally
        {
            File.Delete(Path.Combine(Path.GetTempPath(), take));
            File.Delete(Path.Combine(Path.GetTempPath(), all));
        }
    }

    [Fact]
    public void KeepsTheRulesOfVariablesSoundsAndFonts()
    {
        TagPlayer player = TagPlayer.getInstance();
        // Values starting with + or - add to the current number: +2 then -5 gives -3.
        player.setVar("r.cnt", "+2");
        player.setVar("r.cnt", "-5");
        Assert.Equal(-3, player.getVarInt("r.cnt", 0));
        Assert.True(player.isOK(new Condition("r.cnt", ConditionSign.NOT_EQUALS, "0")));
        // GREATER is strict, so -3 is not greater than -3.
        Assert.False(player.isOK(new Condition("r.cnt", ConditionSign.GREATER, "-3")));
        Assert.True(player.isOK(new Condition("", ConditionSign.EQUALS, "x")));   // no variable: no condition

        // a page's set-vars run as it loads
        TagPage page = new TagPage("word.sound");
        // The page's +1 runs during load and moves -3 to -2.
        page.addSetvar("r.cnt", "+1");
        load(page);
        Assert.Equal(-2, player.getVarInt("r.cnt", 0));

        // a sound that ends goes on to its stop page; a stopped one does not
        page = new TagPage("word.sound");
        page.add(new TagSound("sys_audios/a.mp3").withStopNextPage("p.end", 500));
        // onStop right after loading cancels the stop page, so 60 frames pass with no next page. A
        // sound played through reaches p.end within 50 frames.
        load(page).onStop();
        frames(60);
        Assert.Null(nextPage());
        load(page);
        frames(50);
        Assert.Equal("p.end", nextPage());

        // a font named by the tag wins over the page's font
        TagPage begin = new TagPage("precheck_begin");
        // FontName.None counts as no choice, so the page's JalnanOTF applies to the plain card.
        TagImage named = new TagImage("sys_images/card_a.png").withFont(40, "black", null, FontName.NEX_ON_Lv1_Gothic_Low_OTFBold);
        TagImage plain = new TagImage("sys_images/card_b.png").withFont(40, "black", null, FontName.None);
        begin.addAll(new List<Tag> { named, plain });
        TagPageObject tpo = load(begin);
        Assert.Equal("NEX_ON_Lv1_Gothic_Low_OTFBold", view(tpo, named).Label.font.name);
        Assert.Equal("JalnanOTF", view(tpo, plain).Label.font.name);
    }

    [Fact]
    public void PlaysAMovieTagThenGoesOn()
    {
        TagPage page = new TagPage("situation.cat");
        // The movie is started through an AudioPlayDelayEffect named by its path. Its next page is
        // set only after 90 frames.
        page.add(new TagMovie("/CONTENTS/m/cat.mp4").withMediaNextPage("situation.cat.playdone"));
        TagObject movie = load(page).getList().Single();
        Assert.Contains(Singleton<EffectManager>.Instance.GetEffectList(movie.gameObject), e => e is AudioPlayDelayEffect && e.hasName("/CONTENTS/m/cat.mp4"));
        Assert.Null(nextPage());
        frames(90);
        Assert.Equal("situation.cat.playdone", nextPage());
    }

    [Fact]
    public void MakesABackgroundAndReportsACompose()
    {
        Transform scene = new GameObject("scene").transform;
        // Offsets 10 and 20 give local position (10, -20), since page y grows downward and local y
        // grows upward.
        BackgroundObject bg = BackgroundObject.make("sky", scene, "images/bg_sky.png", 0, 1f, 10f, 20f, 0, 0);
        Assert.Same(scene, bg.transform.parent);
        Assert.Equal("bg_sky", bg.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector3(10, -20), bg.transform.localPosition);
        // ToString lists the result code and message in this exact format.
        Assert.Equal("ImageComposeResult[resultCode=ERROR, msg='no file']", new ImageComposeResult(ResultCode.ERROR, null, "no file").ToString());
    }
}
