/*
 * Turns one page of tags into the objects shown on screen and manages them while the page is live.
 * The constructor takes the page's config tag into a separate config object. loadTags then turns
 * every other tag into a TagObject in one shared list, picks text and image offsets from the page
 * name, and wires any record buttons to an AudioRecorder. Later calls work on that list:
 * sortAndReconfig orders it by layer and rebuilds bind links by ID, drawSprite draws it, pagingTo
 * and resetPaging slide group members and show the paging arrows, and add, remove and onDisapear
 * move objects between pages. release releases the objects, sets the list to null and destroys the
 * recorder, and methods that test the list for null do nothing after that.
 */
using Libs;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using RDNA;



/// <summary>
/// Registers as the listener on paging effects, so onEffectStop runs when a slide started by
/// pagingTo finishes.
/// </summary>
public class TagPageObject : JEffectListener
{
    /// <summary>
    /// Layouts chosen in loadTags from the page name. The _0 and _1 variants share most text slots,
    /// and the _1 variants add a mirrored pair at counts 4 and 5.
    /// </summary>
    private enum PAGE_TYPE
    {
        NORMAL, TEXT_BG, ETY_FIRST,
        ETY_MEANING_0, ETY_CHINESE_0, ETY_IMAGE_0, ETY_SIMILAR_0,
        ETY_MEANING_1, ETY_CHINESE_1, ETY_IMAGE_1, ETY_SIMILAR_1, ETY_LAST,
    }
    /// <summary>
    /// Static, so it is shared by every page object. The first text of the last ETY_FIRST page
    /// loaded is kept here and then inserted into later etymology pages, until another ETY_FIRST
    /// page replaces it.
    /// </summary>
    private static Tag etyTitle;
    public const string TAG = "TagPageObj";
    /// <summary>
    /// Guards changes to the list in loadTags, the processing helpers, add, remove,
    /// sortAndReconfig, release and clear.
    /// </summary>
    private readonly object lockObject = new object();
    /// <summary>
    /// Built in the constructor and kept outside the list, so drawing, sorting and release never
    /// touch it. It is set to null by release.
    /// </summary>
    private TagConfigObject configObject;
    /// <summary>
    /// Holds objects in creation order until sortAndReconfig reorders it by layer. release sets it
    /// to null, which is why most readers check for null first.
    /// </summary>
    private List<TagObject> list = new List<TagObject>();
    public TagPage page;
    private bool? next;
    /// <summary>
    /// Stays null unless the config object reports a value. A later config tag with no value does
    /// not clear an earlier one.
    /// </summary>
    private string autoPassPage;
    /// <summary>
    /// Set once when the object is built and passed to every object made for this page, so all of
    /// them share one start time.
    /// </summary>
    private DateTime pageStartTime;
    /// <summary>
    /// Starts as the page name and grows with " &amp; " plus the name of each auto-pile page merged
    /// in by add.
    /// </summary>
    private string title;
    /// <summary>
    /// Makes the first drawSprite call run onDrawFirst once, after the objects have drawn, so the
    /// paging arrows get their first state.
    /// </summary>
    public bool isDrawFirst = true;
    /// <summary>
    /// Set later, from the clip-loaded callback in loadTags, so it can still be null just after
    /// loadTags returns.
    /// </summary>
    public AudioRecorder audioRecorder;
    /// <summary>
    /// Static and shared by every instance; getStringWidth reads its width.
    /// </summary>
    private static Rect bounds;


    public AudioRecorder getAudioRecorder() { return audioRecorder; }
    public string getName() { return page.getName(); }
    public DateTime getPageStartTime() { return pageStartTime; }
    /// <summary>
    /// Both checks return false when there is no page, without calling into it.
    /// </summary>
    public bool isError() { return page != null && page.isError(); }
    public bool isAutoPile() { return page != null && page.isAutoPile(); }
    public List<TagObject> getList() { return list; }

    /// <summary>
    /// Throws ArgumentException on a null page, so every other method can use page without a check.
    /// Only config tags are turned into objects here; all other tags wait for loadTags.
    /// </summary>
    public TagPageObject(TagPage page, bool? next)
    {
        if (page == null) throw new ArgumentException("page is null");
        this.page = page;
        this.next = next;
        this.pageStartTime = DateTime.Now;
        this.title = this.page.getName();
        // When a page holds several config tags that make config objects, the last one becomes
        // configObject.
        foreach (Tag tag in this.page.getList())
        {
            if (tag is TagConfig)
            {
                // The object for the config tag is made only here. loadTags skips config tags, so
                // the list never holds it.
                TagObject to = TagObject.makeInstance(tag, page.getName(), this.pageStartTime);
                if (to != null && to is TagConfigObject)
                {
                    this.configObject = to as TagConfigObject;
                    if (configObject.getAutoPassPage() != null)
                    {
                        autoPassPage = configObject.getAutoPassPage();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the page's objects in three steps. It pairs a sound with an image when the page
    /// matches a fixed shape, picks a layout from the page name, then walks the tags, adding text
    /// and image objects through the processing helpers and all other made objects directly. A
    /// recorder is set up if the listen, start and play buttons are all found. The list is not
    /// cleared first, so calling this twice adds a second set of objects.
    /// </summary>
    public void loadTags()
    {
        lock (this.lockObject)
        {
            TagImageObject btnRecordListen = null;
            TagImageObject btnRecordShadowing = null;
            TagImageObject btnRecordStart = null;
            TagImageObject btnRecordPlay = null;
            TagImageObject btnRecordSave = null;
            TagImageObject btnRecordFinal = null;
            string saveFileName = null;
            string saveAllFileName = null;
            List<Tag> tagList;
            {
                // The shape check below removes tags, so it works on a copy and the page's own
                // list stays whole.
                List<Tag> trimmedList = this.page.getList();
                if (trimmedList == null)
                {
                    trimmedList = new List<Tag>();
                }
                else
                {
                    trimmedList = new List<Tag>(this.page.getList());
                }
                // Pairing is tried only on pages of five or more tags that include a config tag.
                if (trimmedList.Count >= 5)
                {
                    int configIndex = trimmedList.FindIndex((Tag tag) =>
                    {
                        return tag is TagConfig;
                    }
                    );
                    if (configIndex >= 0)
                    {
                        // Removes auto-next-page tags and images whose first path starts with
                        // "sys_images/" and ends with "button.png", so such extras do not block
                        // the pairing check.
                        int removedCount = trimmedList.RemoveAll((Tag tag) =>
                        {
                            bool result;
                            if (tag is TagAutoNextPage)
                            {
                                result = true;
                            }
                            else
                            {
                                if (tag is TagImage)
                                {
                                    ImagePath imagePath = (tag as TagImage).getImagePath(0);
                                    result = (imagePath != null && imagePath.getPath().StartsWith("sys_images/") && imagePath.getPath().EndsWith("button.png"));
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            return result;
                        }
                        );
                        // Goes on only when something was removed and exactly four tags remain.
                        // For example, [config, sound, image, text, auto-next] becomes four tags
                        // after the auto-next is removed, and the sound and image are checked
                        // next.
                        if (removedCount > 0 && trimmedList.Count == 4)
                        {
                            // The config's place in the trimmed list, where the sound and image
                            // are looked up too.
                            configIndex = trimmedList.FindIndex((Tag tag) => tag is TagConfig);
                            int soundIndex = trimmedList.FindIndex((Tag tag) =>
                            {
                                bool result;
                                if (tag is TagSound)
                                {
                                    string urlRandom = (tag as TagSound).getUrlRandom();
                                    // Only a sound whose random URL starts with
                                    // CmsConf.SLASH_CONTENTS counts. FindIndex gives -1 when none
                                    // does, and that fails the order test below.
                                    result = (urlRandom != null && urlRandom.StartsWith(CmsConf.SLASH_CONTENTS));
                                }
                                else
                                {
                                    result = false;
                                }
                                return result;
                            }
                            );
                            int imageIndex = trimmedList.FindIndex((Tag tag) =>
                            {
                                bool result;
                                if (tag is TagImage)
                                {
                                    ImagePath imagePath = (tag as TagImage).getImagePath(0);
                                    // The image must take its first path from the contents folder,
                                    // with or without the leading slash form.
                                    result = (imagePath != null && (imagePath.getPath().StartsWith(CmsConf.SLASH_CONTENTS) || imagePath.getPath().StartsWith(CmsConf.CONTENTS)));
                                }
                                else
                                {
                                    result = false;
                                }
                                return result;
                            }
                            );
                            // Pairs only when the config comes before the sound and the sound
                            // before the image. With indexes config 0, sound 1 and image 2 they
                            // are paired; with the image before the sound they are not.
                            if (configIndex >= 0 && configIndex < soundIndex && soundIndex < imageIndex)
                            {
                                TagSound tagSound = trimmedList[soundIndex] as TagSound;
                                TagImage tagImage = trimmedList[imageIndex] as TagImage;
                                // The link is two-way and is set on the tag objects themselves,
                                // which the copy shares with the page. The pairing therefore
                                // outlives this method and is seen by the objects made from these
                                // tags.
                                tagSound.PairImage = tagImage;
                                tagImage.PairSound = tagSound;
                            }
                        }
                    }
                }
                // Objects are built from the page's full list, so the tags removed from the copy
                // are still turned into objects.
                tagList = this.page.getList();
            }
            // The patterns below end in the "]" of the script's "[pageid]" line; page names come
            // without it.
            string text = this.page.getName() + "]";
            // Any name that matches no pattern keeps NORMAL, and every text then gets default
            // placement.
            TagPageObject.PAGE_TYPE pageType = TagPageObject.PAGE_TYPE.NORMAL;
            // Exact matches only. "basic" becomes "basic]" here and selects TEXT_BG.
            if (text == "basic]" || text == "basictest.end]")
            {
                pageType = TagPageObject.PAGE_TYPE.TEXT_BG;
            }
            else
            {
                // Names under "etymology.(" are told apart by suffix. One that matches no suffix
                // stays NORMAL, though it can still get the saved title inserted.
                if (text.StartsWith("etymology.("))
                {
                    if (text.EndsWith(").first]"))
                    {
                        pageType = TagPageObject.PAGE_TYPE.ETY_FIRST;
                    }
                    else
                    {
                        // Counts only TagText. A page whose first tag is an image gets the title
                        // placed before its first text, not at the head of the list.
                        int firstTextIndex = tagList.FindIndex((Tag tag) =>
                        {
                            return tag is TagText;
                        }
                        );
                        if (firstTextIndex != -1 && TagPageObject.etyTitle != null)
                        {
                            // Every etymology page except the first gets the title text saved by
                            // the last ETY_FIRST page, placed before its first text. It then
                            // counts as text #1 and takes the title slot in the layout below. When
                            // no text tag exists, or no ETY_FIRST page was loaded, nothing is
                            // inserted. It goes into a copy, so the page's own list stays as
                            // written and a page loaded again gets one title.
                            tagList = new List<Tag>(tagList);
                            tagList.Insert(firstTextIndex, TagPageObject.etyTitle);
                        }
                        if (text.EndsWith(").meaning.0]"))
                        {
                            pageType = TagPageObject.PAGE_TYPE.ETY_MEANING_0;
                        }
                        else
                        {
                            if (text.EndsWith(").chinese.0]"))
                            {
                                pageType = TagPageObject.PAGE_TYPE.ETY_CHINESE_0;
                            }
                            else
                            {
                                if (text.EndsWith(").image.0]"))
                                {
                                    pageType = TagPageObject.PAGE_TYPE.ETY_IMAGE_0;
                                }
                                else
                                {
                                    if (text.EndsWith(").similar.0]"))
                                    {
                                        pageType = TagPageObject.PAGE_TYPE.ETY_SIMILAR_0;
                                    }
                                    else
                                    {
                                        if (text.EndsWith(").meaning.1]"))
                                        {
                                            pageType = TagPageObject.PAGE_TYPE.ETY_MEANING_1;
                                        }
                                        else
                                        {
                                            if (text.EndsWith(").chinese.1]"))
                                            {
                                                pageType = TagPageObject.PAGE_TYPE.ETY_CHINESE_1;
                                            }
                                            else
                                            {
                                                if (text.EndsWith(").image.1]"))
                                                {
                                                    pageType = TagPageObject.PAGE_TYPE.ETY_IMAGE_1;
                                                }
                                                else
                                                {
                                                    if (text.EndsWith(").similar.1]"))
                                                    {
                                                        pageType = TagPageObject.PAGE_TYPE.ETY_SIMILAR_1;
                                                    }
                                                    else
                                                    {
                                                        if (text.EndsWith(").etymology last]"))
                                                        {
                                                            pageType = TagPageObject.PAGE_TYPE.ETY_LAST;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // One-based counters of text and image tags seen so far. The layout slots below are
            // picked by these counts, not by the tag's place in the list.
            int textTagObjectCnt = 0;
            int imageTagObjectCnt = 0;
            using (List<Tag>.Enumerator enumerator = tagList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Tag tag = enumerator.Current;
                    // Config tags were handled in the constructor and are skipped here.
                    if (!(tag is TagConfig))
                    {
                        if (tag is TagText)
                        {
                            // On etymology pages that got the saved title, the title is text 1, so
                            // the page's own first text lands in slot 2.
                            textTagObjectCnt++;
                            switch (pageType)
                            {
                                case TagPageObject.PAGE_TYPE.TEXT_BG:
                                    {
                                        // The first text gets font size 30. Elsewhere 0 is passed,
                                        // which leaves the size to the object. The second text
                                        // gets the red box background.
                                        if (textTagObjectCnt == 1)
                                        {
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, default(Vector2), null, 30f, null, FontName.None);
                                        }
                                        else
                                        {
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, (textTagObjectCnt == 2) ? TagTextObject.BG_TYPE.RED_BOX : TagTextObject.BG_TYPE.NONE, default(Vector2), null, 0f, null, FontName.None);
                                        }
                                        break;
                                    }
                                case TagPageObject.PAGE_TYPE.ETY_FIRST:
                                    {
                                        if (textTagObjectCnt == 1)
                                        {
                                            // Saves the tag itself, not a copy, for later
                                            // etymology pages. Every text here is offset by -100
                                            // on y. The second gets colour tag "#FE6666" and the
                                            // rest "#54FFC9", while the first keeps the tag's own
                                            // second colour.
                                            TagPageObject.etyTitle = tag;
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -100f), null, 0f, null, FontName.None);
                                        }
                                        else
                                        {
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -100f), (textTagObjectCnt == 2) ? "#FE6666" : "#54FFC9", 0f, null, FontName.None);
                                        }
                                        break;
                                    }
                                case TagPageObject.PAGE_TYPE.ETY_MEANING_0:
                                case TagPageObject.PAGE_TYPE.ETY_CHINESE_0:
                                case TagPageObject.PAGE_TYPE.ETY_IMAGE_0:
                                    {
                                        // Slot 1 is the title (offset (0,-170), size 50, colour
                                        // "black"). Slots 2 and 3 are fixed label spots, slots 4
                                        // and 5 share offset (0,70), and any later text keeps its
                                        // own position.
                                        switch (textTagObjectCnt)
                                        {
                                            case 1:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -170f), null, 50f, "black", FontName.None);
                                                break;
                                            case 2:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(75f, 150f), "#f3eb96", 0f, null, FontName.None);
                                                break;
                                            case 3:
                                                {
                                                    // The meaning page puts its third text at
                                                    // (-230,-50); the chinese and image pages put it at
                                                    // (80,158.8).
                                                    if (pageType == TagPageObject.PAGE_TYPE.ETY_MEANING_0)
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-230f, -50f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    else
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(80f, 158.8f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    break;
                                                }
                                            case 4:
                                            case 5:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, 70f), null, 0f, null, FontName.None);
                                                break;
                                            default:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, default(Vector2), null, 0f, null, FontName.None);
                                                break;
                                        }
                                        break;
                                    }
                                case TagPageObject.PAGE_TYPE.ETY_SIMILAR_0:
                                    {
                                        // Slots 1 to 3 follow the other _0 pages; from slot 4 on,
                                        // texts alternate by parity.
                                        switch (textTagObjectCnt)
                                        {
                                            case 1:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -170f), null, 50f, "black", FontName.None);
                                                break;
                                            case 2:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(75f, 150f), "#f3eb96", 0f, null, FontName.None);
                                                break;
                                            case 3:
                                                {
                                                    if (pageType == TagPageObject.PAGE_TYPE.ETY_MEANING_0)
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-230f, -50f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    else
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(80f, 158.8f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    // Even counts get offset (180,55) at size 28 and odd
                                                    // counts (100,55) at size 24, both with colour
                                                    // "#7663e6". So text 4 gets size 28, text 5 gets 24,
                                                    // text 6 gets 28 again.
                                                    if (textTagObjectCnt % 2 == 0)
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(180f, 55f), "#7663e6", 28f, null, FontName.None);
                                                    }
                                                    else
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(100f, 55f), "#7663e6", 24f, null, FontName.None);
                                                    }
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case TagPageObject.PAGE_TYPE.ETY_MEANING_1:
                                case TagPageObject.PAGE_TYPE.ETY_CHINESE_1:
                                case TagPageObject.PAGE_TYPE.ETY_IMAGE_1:
                                    {
                                        // Mirrors the _0 layout. Slot 4 sits at (-75,150), the
                                        // opposite of slot 2 at (75,150), and slots 6 and 7 take
                                        // the shared (0,70) offset.
                                        switch (textTagObjectCnt)
                                        {
                                            case 1:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -170f), null, 50f, "black", FontName.None);
                                                break;
                                            case 2:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(75f, 150f), "#f3eb96", 0f, null, FontName.None);
                                                break;
                                            case 3:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(80f, 158.8f), "#f3eb96", 20f, null, FontName.None);
                                                break;
                                            case 4:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-75f, 150f), "#f3eb96", 0f, null, FontName.None);
                                                break;
                                            case 5:
                                                {
                                                    // The meaning page puts its fifth text at (230,-50),
                                                    // the opposite of the _0 meaning slot; the chinese
                                                    // and image pages use (-80,158.8).
                                                    if (pageType == TagPageObject.PAGE_TYPE.ETY_MEANING_1)
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(230f, -50f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    else
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-80f, 158.8f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    break;
                                                }
                                            case 6:
                                            case 7:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, 70f), null, 0f, null, FontName.None);
                                                break;
                                            default:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, default(Vector2), null, 0f, null, FontName.None);
                                                break;
                                        }
                                        break;
                                    }
                                case TagPageObject.PAGE_TYPE.ETY_SIMILAR_1:
                                    {
                                        // Slots 1 to 5 match the other _1 pages, and from slot 6
                                        // on the texts alternate by parity like the _0 similar
                                        // page.
                                        switch (textTagObjectCnt)
                                        {
                                            case 1:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -170f), null, 50f, "black", FontName.None);
                                                break;
                                            case 2:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(75f, 150f), "#f3eb96", 0f, null, FontName.None);
                                                break;
                                            case 3:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(80f, 158.8f), "#f3eb96", 20f, null, FontName.None);
                                                break;
                                            case 4:
                                                this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-75f, 150f), "#f3eb96", 0f, null, FontName.None);
                                                break;
                                            case 5:
                                                {
                                                    if (pageType == TagPageObject.PAGE_TYPE.ETY_MEANING_1)
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(230f, -50f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    else
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-80f, 158.8f), "#f3eb96", 20f, null, FontName.None);
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    if (textTagObjectCnt % 2 == 0)
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(180f, 55f), "#7663e6", 28f, null, FontName.None);
                                                    }
                                                    else
                                                    {
                                                        this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(100f, 55f), "#7663e6", 24f, null, FontName.None);
                                                    }
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case TagPageObject.PAGE_TYPE.ETY_LAST:
                                    // Closing layout: slot 2 gets a red box in white and slot 4 a
                                    // green box in "#7663e6". Slots 3, 5 and 6 are forced to the
                                    // font named here, and slot 6 also to a black font colour.
                                    switch (textTagObjectCnt)
                                    {
                                        case 1:
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, -170f), null, 50f, "black", FontName.None);
                                            break;
                                        case 2:
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.RED_BOX, new Vector2(75f, 150f), "white", 0f, null, FontName.None);
                                            break;
                                        case 3:
                                            // Passes the tag's own font colour as the override, so
                                            // slots 3 and 5 keep the colour written in the script
                                            // while the font is changed.
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(80f, 128.8f), "#f3eb96", 20f, (tag as TagText).getFont_Color(), FontName.NEX_ON_Lv1_Gothic_Low_OTFBold);
                                            break;
                                        case 4:
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.GREEN_BOX, new Vector2(-75f, 150f), "#7663e6", 0f, null, FontName.None);
                                            break;
                                        case 5:
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(-80f, 128.8f), "#7663e6", 20f, (tag as TagText).getFont_Color(), FontName.NEX_ON_Lv1_Gothic_Low_OTFBold);
                                            break;
                                        case 6:
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, new Vector2(0f, 26.6f), "#7663e6", 0f, "black", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold);
                                            break;
                                        default:
                                            this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, default(Vector2), null, 0f, null, FontName.None);
                                            break;
                                    }
                                    break;
                                default:
                                    this.processingTagText2(tag as TagText, this.page.getName(), this.pageStartTime, TagTextObject.BG_TYPE.NONE, default(Vector2), null, 0f, null, FontName.None);
                                    break;
                            }
                        }
                        else
                        {
                            // Every image goes through processingTagImage so that it lands in the
                            // list and can be checked for record-button roles below.
                            if (tag is TagImage)
                            {
                                imageTagObjectCnt++;
                                TagImage tagImage = tag as TagImage;
                                // setRevisionPos and setEtyArrow change the tag itself, so the
                                // offsets stay on the tag and are read by the image object made
                                // from it.
                                if (pageType == TagPageObject.PAGE_TYPE.ETY_LAST)
                                {
                                    // Only images 2 to 7 get offsets. Image 3 turns the arrow flag
                                    // on and image 6 turns it off; image 1 and images after 7 keep
                                    // their own positions.
                                    switch (imageTagObjectCnt)
                                    {
                                        case 2:
                                            tagImage.setRevisionPos(new Vector2(0f, 14f));
                                            break;
                                        case 3:
                                            tagImage.setEtyArrow(true);
                                            tagImage.setRevisionPos(new Vector2(0f, 114f));
                                            break;
                                        case 4:
                                            tagImage.setRevisionPos(new Vector2(0f, 88.2f));
                                            break;
                                        case 5:
                                            tagImage.setRevisionPos(new Vector2(0f, 57.4f));
                                            break;
                                        case 6:
                                            tagImage.setEtyArrow(false);
                                            tagImage.setRevisionPos(new Vector2(0f, 26.6f));
                                            break;
                                        case 7:
                                            tagImage.setRevisionPos(new Vector2(0f, 26.6f));
                                            break;
                                    }
                                }
                                else
                                {
                                    // On the image pages only the third image is moved, to offset
                                    // (230.4,215.6).
                                    if (pageType == TagPageObject.PAGE_TYPE.ETY_IMAGE_0 || pageType == TagPageObject.PAGE_TYPE.ETY_IMAGE_1)
                                    {
                                        if (imageTagObjectCnt == 3)
                                        {
                                            // getPosition can be null, so scaling is skipped when
                                            // no position is set, while the offset is still
                                            // applied. The tag keeps the scaled position, so a
                                            // page loaded again (its offset already set) is not
                                            // scaled twice.
                                            if (tagImage.getPosition() != null && tagImage.getRevisionPos() == Vector2.zero)
                                            {
                                                // Scales the stored position down by 0.64, so
                                                // (500,300) becomes (320,192).
                                                tagImage.setPosition(tagImage.getPosition() * 0.64f);
                                            }
                                            tagImage.setRevisionPos(new Vector2(230.4f, 215.6f));
                                        }
                                    }
                                }
                                TagImageObject tio = this.processingTagImage(tagImage, this.page.getName(), this.pageStartTime);
                                // Each image fills at most one button slot, tested in the order
                                // listen, shadowing, start, play, save and final. The first image
                                // with a given role keeps the slot, and later ones with that role
                                // are left alone.
                                if (btnRecordListen == null && tio.IsExtensionRecordListen())
                                {
                                    btnRecordListen = tio;
                                }
                                else
                                {
                                    if (btnRecordShadowing == null && tio.IsExtensionRecordShadowing())
                                    {
                                        btnRecordShadowing = tio;
                                    }
                                    else
                                    {
                                        if (btnRecordStart == null && tio.IsExtensionRecordStart())
                                        {
                                            btnRecordStart = tio;
                                        }
                                        else
                                        {
                                            if (btnRecordPlay == null && tio.IsExtensionRecordPlay())
                                            {
                                                btnRecordPlay = tio;
                                            }
                                            else
                                            {
                                                if (btnRecordSave == null && tio.IsExtensionRecordSave())
                                                {
                                                    btnRecordSave = tio;
                                                    if (tio.getTag() is TagImage)
                                                    {
                                                        Extension extension = (tio.getTag() as TagImage).getExtension();
                                                        if (extension != null)
                                                        {
                                                            // The save button's extension gives the file names
                                                            // used by the recorder: parameter 1 for the single
                                                            // save and parameter 2 for the save-all.
                                                            saveFileName = extension.getParam(1);
                                                            saveAllFileName = extension.getParam(2);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (btnRecordFinal == null && tio.IsExtensionRecordFinal())
                                                    {
                                                        btnRecordFinal = tio;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Every other tag type goes through the generic factory, and a
                                // null result is dropped instead of being added.
                                TagObject to = TagObject.makeInstance(tag, this.page.getName(), this.pageStartTime);
                                if (to != null)
                                {
                                    this.list.Add(to);
                                }
                            }
                        }
                    }
                }
            }
            // The recorder needs the listen, start and play buttons; shadowing, save, final and
            // the file names may still be null when passed to Init.
            if (btnRecordListen != null && btnRecordStart != null && btnRecordPlay != null)
            {
                TagImage listenImage = btnRecordListen.getTagImage();
                // Random.Range with int bounds excludes the upper bound, so one of the listen
                // button's click sounds is picked at random. The recorder is created only after
                // that clip loads, and not at all if loading yields null or the page was released
                // meanwhile.
                Scenegleton<ResManager>.Instance.getMediaPlayerFromDynamic(listenImage.getClickMedia(UnityEngine.Random.Range(0, listenImage.getClickMediaSize())), false, this.getName(), DateTime.Now, delegate (AudioClip listenClip)
                {
                    // The callback runs after the clip loads. A null list means release has run,
                    // so no recorder is made for a page that is gone.
                    if (listenClip != null && this.list != null)
                    {
                        // The recorder prefab is made under the learn screen's object root, not
                        // under this page, so release destroys it by hand.
                        this.audioRecorder = UnityEngine.Object.Instantiate<AudioRecorder>(Resources.Load<AudioRecorder>("prefabs/TagPlayers/AudioRecorder"), Screenton<ScreenLearn>.Instance.LearnObjects).Init(btnRecordListen, btnRecordShadowing, btnRecordStart, btnRecordPlay, btnRecordSave, btnRecordFinal, saveFileName, saveAllFileName, listenClip);
                    }
                }
                );
            }
        }
    }

    /// <summary>
    /// Runs once from drawSprite, after the objects have drawn, so the arrows reflect where the
    /// members of the default group start.
    /// </summary>
    public void onDrawFirst()
    {
        this.resetPaging(null);
    }

    /// <summary>
    /// Shows the right arrow only if some image of the group lies past the right edge, and the left
    /// arrow only if one lies past the left edge. A null group means "group1". Arrows are found by
    /// their click target, so a page without them is left unchanged.
    /// </summary>
    private void resetPaging(string targetGroup)
    {
        int rightCnt = 0;
        int leftCnt = 0;
        Log.i("main", "resetPaging(" + targetGroup + ")");
        if (targetGroup == null)
        {
            targetGroup = "group1";
        }
        if (this.page != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                if (tagObject is TagImageObject && (tagObject as TagImageObject).isInGroup(targetGroup))
                {
                    // Both tests are made for each object, so an object can add to both counts.
                    if (tagObject.isOutsideRight())
                    {
                        rightCnt++;
                    }
                    if (tagObject.isOutsideLeft())
                    {
                        leftCnt++;
                    }
                }
            }
        }
        // Looks up the arrow for this group, and if found switches it on or off to match the
        // count.
        TagObject nextObject = this.findTargetGroupObject(Names.PAGEID_PAGING_RIGHT, targetGroup);
        if (nextObject != null)
        {
            nextObject.gameObject.SetActive(rightCnt > 0);
        }
        TagObject prevObject = this.findTargetGroupObject(Names.PAGEID_PAGING_LEFT, targetGroup);
        if (prevObject != null)
        {
            prevObject.gameObject.SetActive(leftCnt > 0);
        }
    }

    /// <summary>
    /// Returns the first image object in list order that holds the given effect, or null. A null
    /// effect throws instead of matching nothing.
    /// </summary>
    TagObject findEffectObject(string effectName, EffectType effect)
    {
        if (effect == null)
        {
            throw new ArgumentException("Effect is null");
        }
        if (this.list != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                if (tagObject is TagImageObject)
                {
                    TagImageObject tio = tagObject as TagImageObject;
                    if (tio.hasEffect(effect))
                    {
                        return tio;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the first image object whose click page targets both the given page ID and group,
    /// which is how the paging arrows are found. It throws on a null group and gives null when
    /// nothing matches or the list is null.
    /// </summary>
    TagObject findTargetGroupObject(string pageid, string targetGroup)
    {
        if (targetGroup == null)
        {
            throw new ArgumentException("GroupName is null");
        }
        if (this.list != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                if (tagObject is TagImageObject)
                {
                    TagImageObject tio = tagObject as TagImageObject;
                    NextPage nextPage = (tio.tagImage != null) ? tio.tagImage.getClickPage() : null;
                    if (nextPage != null && nextPage.isTargetGroup(pageid, targetGroup))
                    {
                        return tio;
                    }
                }
            }
        }
        return null;
    }

	/// <summary>
	/// Slides every image in the group one screen along the direction given. RIGHT moves them left
	/// by the screen width and LEFT moves them right; UP adds the screen height to y and DOWN
	/// subtracts it. With a width of 1280, an image at x 100 paged RIGHT heads for -1180. Any other
	/// direction leaves the target where the object is.
	/// </summary>
	public void pagingTo(PagingDirection pagingDirection, string groupName)
	{
		Log.d("main", "pagingTo.. " + pagingDirection + ", groupName=" + groupName);
		if (groupName == null)
		{
			groupName = "group1";
		}
		List<TagObject> movingList = new List<TagObject>();
		if (this.page != null)
		{
			foreach (TagObject tagObject in this.list)
			{
				if (tagObject is TagImageObject && (tagObject as TagImageObject).isInGroup(groupName))
				{
					movingList.Add(tagObject);
				}
			}
		}
		// Only the first effect gets this object as its listener, so resetPaging runs once per
		// slide and not once per moved object. All the effects use the same 0.15 duration.
		bool isFirst = true;
		foreach (TagObject tagObject in movingList)
		{
			float targetX = Util.GetX(tagObject.transform);
			float targetY = Util.GetY(tagObject.transform);
			if (pagingDirection == PagingDirection.RIGHT)
			{
				targetX = Util.GetX(tagObject.transform) - AppConfig.getScreenWidth();
			}
			else
			{
				if (pagingDirection == PagingDirection.LEFT)
				{
					targetX = Util.GetX(tagObject.transform) + AppConfig.getScreenWidth();
				}
				else
				{
					if (pagingDirection == PagingDirection.UP)
					{
						targetY = Util.GetY(tagObject.transform) + AppConfig.getScreenHeight();
					}
					else
					{
						if (pagingDirection == PagingDirection.DOWN)
						{
							targetY = Util.GetY(tagObject.transform) - AppConfig.getScreenHeight();
						}
					}
				}
			}
			// Each effect is named from the object's label, with PagingEffect_ in front.
			PagingEffect pagingEffect = Singleton<EffectManager>.Instance.AddEffect<PagingEffect>(tagObject.gameObject).Init("PagingEffect_" + tagObject.getLabel(), targetX, targetY, 0.15f);
			if (isFirst)
			{
				pagingEffect.withListener(this);
				isFirst = false;
			}
		}
	}

    /// <summary>
    /// Destroys the game objects of all auto-next-page objects and removes them from the list. They
    /// are collected first and removed after the loop, because the list cannot change while it is
    /// being read.
    /// </summary>
    public void removeNotUsedTag()
    {
        lock (this.lockObject)
        {
            List<TagObject> deleting_list = new List<TagObject>(0);
            using (List<TagObject>.Enumerator enumerator = this.list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TagObject to = enumerator.Current;
                    if (to is TagAutoNextPageObject)
                    {
                        UnityEngine.Object.Destroy(to.gameObject);
                        deleting_list.Add(to);
                    }
                }
            }
            // Removes by reference, so every entry for a collected object goes.
            this.getList().RemoveAll((TagObject l) =>
            {
                return deleting_list.Contains(l);
            }
            );
        }
    }

    /// <summary>
    /// Sorts first, then clears every bind list before any is rebuilt. A child is therefore never
    /// added twice, and its parent is found by the first match in the new layer order.
    /// </summary>
    public void sortAndReconfig()
    {
        lock (this.lockObject)
        {
            this.list = TagPageObject.sortByLayer(this.list);
            foreach (TagObject tagObject in this.list)
            {
                tagObject.cleanBindList();
            }
            foreach (TagObject tagObject in this.list)
            {
                // An object whose bind ID matches no object's ID is left unbound.
                string id = tagObject.pickBindID();
                if (id != null)
                {
                    TagObject parent = this.findByID(id);
                    if (parent != null)
                    {
                        parent.addToBindList(tagObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first object in list order whose ID equals the given one. A null ID or list
    /// gives null, and after sortAndReconfig the lowest layer wins among duplicates.
    /// </summary>
    public TagObject findByID(string id)
    {
        TagObject result;
        if (id == null)
        {
            result = null;
        }
        else
        {
            if (this.list != null)
            {
                foreach (TagObject tagObject in this.list)
                {
                    string tid = tagObject.pickID();
                    if (tid != null && tid.Equals(id))
                    {
                        return tagObject;
                    }
                }
            }
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Builds a new list grouped by layer 0 to 100, keeping the original order within each layer.
    /// It stops as soon as all objects are placed. Objects with layers outside that range go last,
    /// in their original order. For layers [5, 0, 200, 5] the result is [0, 5, 5, 200].
    /// </summary>
    private static List<TagObject> sortByLayer(List<TagObject> list)
    {
        List<TagObject> resultList = new List<TagObject>(list.Count);
        for (int layer = 0; layer <= 100; layer++)
        {
            foreach (TagObject tagObject in list)
            {
                if (tagObject.pickLayer() == layer)
                {
                    resultList.Add(tagObject);
                }
            }
            // Stops the layer scan early once every object has been placed, for example when all
            // objects sit on layer 0.
            if (resultList.Count == list.Count)
            {
                break;
            }
        }
        // Picks up objects whose layer was never reached, such as negatives or values above 100.
        foreach (TagObject tagObject in list)
        {
            if (!resultList.Contains(tagObject))
            {
                resultList.Add(tagObject);
            }
        }
        return resultList;
    }

    /// <summary>
    /// Makes a text object from a clone of the tag, with trimmed text, and adds it to the list. The
    /// optional parameters let loadTags override the background, add an offset, and set the colour
    /// tag, size, font colour and font. Null colours and FontName.None keep what the tag holds.
    /// </summary>
    private void processingTagText2(TagText tagText, string pageName, DateTime pageStartTime, TagTextObject.BG_TYPE textBG = TagTextObject.BG_TYPE.NONE, Vector2 revisionPos = default(Vector2), string colorTag = null, float fontSize = 0f, string fontColor = null, FontName fontName = FontName.None)
    {
        lock (this.lockObject)
        {
            // The '^' marks in the text are handed to SetColorTag with the given colour tag, or
            // with the tag's second font colour when none is given.
            string text = StringUtils.SetColorTag(tagText.getText(), '^', (colorTag == null) ? tagText.getFont_Color2() : colorTag);
            // The font is overridden only when the tag already names a font and an override was
            // given. This changes the source tag's font, so the change outlives the clone.
            if (tagText.getFont() != null && tagText.getFont().getFontName() != FontName.None && fontName != FontName.None)
            {
                tagText.getFont().setFontName(fontName);
            }
            // Script coordinates are turned into real screen coordinates before the offset is
            // added, so offsets are in screen units. A tag at real (400,300) with offset (0,-170)
            // is placed at (400,130).
            float posX = TagObject.getRealx(tagText.getPosition_X());
            float posY = TagObject.getRealy(tagText.getPosition_Y());
            // The colour comes from fontColor when given, otherwise from the tag's own font
            // colour, with JColor.WHITE passed as the second argument to JColor.get.
            TagTextObject tto = TagObject.MakeTagObject<TagTextObject>().Init(tagText.clone(text.Trim()) as TagText, pageName, pageStartTime, posX + revisionPos.x, posY + revisionPos.y, JColor.get((fontColor == null) ? tagText.getFont_Color() : fontColor, JColor.WHITE), 0, fontSize, textBG);
            this.list.Add(tto);
            Log.d("debug", "processTagText end <<< ");
        }
    }

    /// <summary>
    /// Makes the image object under the lock and adds it to the list. It returns the object so
    /// loadTags can check its record-button roles; if the factory gives no TagImageObject, null is
    /// added and returned.
    /// </summary>
    private TagImageObject processingTagImage(TagImage tagImage, string pageName, DateTime pageStartTime)
    {
        TagImageObject result;
        lock (this.lockObject)
        {
            TagImageObject tagImageObject = TagObject.makeInstance(tagImage, pageName, pageStartTime) as TagImageObject;
            this.list.Add(tagImageObject);
            result = tagImageObject;
        }
        return result;
    }

    public TagConfigObject getConfigObject()
    {
        return this.configObject;
    }

    /// <summary>
    /// Merges another page only when it is auto-pile and still has a list. Its objects other than
    /// config objects join this list with type 1, and its name is added to the title. The other
    /// page keeps its references too.
    /// </summary>
    public void add(TagPageObject pageObject)
    {
        lock (this.lockObject)
        {
            if (pageObject.isAutoPile() && pageObject.list != null)
            {
                foreach (TagObject tagObject in pageObject.list)
                {
                    if (!(tagObject is TagConfigObject))
                    {
                        this.list.Add(tagObject);
                        tagObject.setType(1);
                    }
                }
                // For example, "intro" merging "intro2" becomes "intro & intro2".
                this.title = this.title + " & " + pageObject.getName();
            }
        }
    }

    /// <summary>
    /// Adopts one object with type 2; onDisapear uses this to hand floating objects to the next
    /// page. It does nothing after release has set the list to null.
    /// </summary>
    public void add(TagObject tagObject)
    {
        lock (this.lockObject)
        {
            if (this.list != null)
            {
                this.list.Add(tagObject);
                tagObject.setType(2);
            }
        }
    }

    /// <summary>
    /// Removes every object with the given ID, then stops and releases each one. It returns true
    /// only if at least one matched; an empty or null ID, or a null list, gives false.
    /// </summary>
    public bool remove(string id)
    {
        lock (this.lockObject)
        {
            bool result;
            if (string.IsNullOrEmpty(id))
            {
                result = false;
            }
            else
            {
                List<TagObject> deleting_list = new List<TagObject>(3);
                if (this.list != null)
                {
                    foreach (TagObject to in this.list)
                    {
                        string tid = to.pickID();
                        if (tid != null && tid.Equals(id))
                        {
                            deleting_list.Add(to);
                        }
                    }
                    if (deleting_list.Count > 0)
                    {
                        // Removal finishes before the objects are released, so the list never
                        // holds a released object.
                        this.list.RemoveAll((TagObject l) =>
                        {
                            return deleting_list.Contains(l);
                        }
                        );
                        foreach (TagObject tagObject in deleting_list)
                        {
                            tagObject.stopPlayer();
                            tagObject.release();
                        }
                        return true;
                    }
                }
                result = false;
            }
            return result;
        }
    }

    public string getAutoPassPage()
    {
        return this.autoPassPage;
    }

    public TagPage getPage()
    {
        return this.page;
    }

    /// <summary>
    /// True when the exception list holds a sound with the same URLs as the object's tag. Non-sound
    /// entries never match, and a null object or list gives false.
    /// </summary>
    private bool isInExceptionList(TagObject tagObject, List<Tag> exceptionList)
    {
        if (tagObject == null || exceptionList == null)
        {
            return false;
        }
        foreach (Tag tag in exceptionList)
        {
            if (tag is TagSound && (tag as TagSound).hasSameUrls(tagObject.getTag()))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Releases every object except those matched by the exception list. Their sound is kept for a
    /// following page to reuse, but they still leave this list. The list is then set to null and
    /// the config object dropped, and the recorder's game object is destroyed, since it was created
    /// outside this page.
    /// </summary>
    public void release(List<Tag> exceptionList)
    {
        lock (this.lockObject)
        {
            if (exceptionList != null && exceptionList.Count > 0)
            {
                Log.e(TAG, "exceptonList=" + exceptionList);
            }
            if (this.list != null)
            {
                foreach (TagObject tagObject in this.list)
                {
                    if (tagObject != null && !this.isInExceptionList(tagObject, exceptionList))
                    {
                        tagObject.release();
                    }
                }
                // Cleared before being set to null, so the same list object is also empty.
                this.list.Clear();
            }
            this.list = null;
            this.configObject = null;
            if (this.audioRecorder != null)
            {
                UnityEngine.Object.Destroy(this.audioRecorder.gameObject);
                this.audioRecorder = null;
            }
        }
    }

    /// <summary>
    /// False as soon as any object reports an invalid path; an empty or released list counts as
    /// valid.
    /// </summary>
    public bool isValidPath()
    {
        if (this.list != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                if (!tagObject.isValidPath())
                {
                    return false;
                }
            }
        }
        return true;
    }

    public void printDebugInformation()
    {
        if (this.list != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                Log.d("main", tagObject.ToString());
            }
        }
    }

    public override string ToString()
    {
        return "[" + ((this.page != null) ? this.page.ToString() : null) + "] tagObject.cnt=" + this.list.Count.ToString();
    }

    /// <summary>
    /// Empties the list without releasing or destroying any object, unlike release, and keeps the
    /// list usable.
    /// </summary>
    public void clear()
    {
        lock (this.lockObject)
        {
            if (this.list != null)
            {
                this.list.Clear();
            }
        }
    }

    /// <summary>
    /// Pauses every object's player. An InvalidOperationException is caught and dropped, which is
    /// what List enumeration throws when the list changes during the loop; the remaining objects
    /// are then left unpaused.
    /// </summary>
    public void onStop()
    {
        try
        {
            if (this.list != null)
            {
                foreach (TagObject tagObject in this.list)
                {
                    if (tagObject != null)
                    {
                        tagObject.pausePlayer();
                    }
                }
            }
        }
        catch (InvalidOperationException)
        {
        }
    }

    /// <summary>
    /// Gives null, not an exception, for an index outside the list (negative or too large) and for
    /// a released list.
    /// </summary>
    private TagObject getTagObject(int i)
    {
        TagObject result;
        try
        {
            result = ((this.list != null) ? this.list[i] : null);
        }
        catch (ArgumentOutOfRangeException)
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Key input is never handled here; false tells the caller to handle it.
    /// </summary>
    public bool onKeyProcessing(bool push, int x, int y)
    {
        return false;
    }



    /// <summary>
    /// Asks every object to load its resources and always returns true. It reads the list without a
    /// null check, so it must run before release.
    /// </summary>
    public bool preloadResources()
    {
        foreach (TagObject tagObject in this.list)
        {
            tagObject.loadResources();
        }
        return true;
    }

    /// <summary>
    /// Draws in list order, so after sortAndReconfig lower layers come first. The loop checks the
    /// list for null on each step, so a released page draws nothing.
    /// </summary>
    public void drawSprite()
    {
        for (int i = 0; (this.list != null) && i < this.list.Count; i++)
        {
            this.list[i].drawSprite();
        }

        // Arrow visibility is set only after the first full draw; later changes come from paging
        // effects ending.
        if (isDrawFirst)
        {
            onDrawFirst();
            isDrawFirst = false;
        }
    }

    /// <summary>
    /// Turns fontsize into a real font size and returns the width of the static bounds, cut to an
    /// int.
    /// </summary>
    public int getStringWidth(string text, int fontsize)
    {
        fontsize = (int)TagObject.getRealFontSize(fontsize);
        return (int)bounds.width;
    }

    /// <summary>
    /// Width of the leading spaces, found by taking the text up to the first non-space. "  ab"
    /// measures "  ". An all-space or empty text measures the whole text.
    /// </summary>
    private int getLeftBlankWidth(string text, int fontsize)
    {
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] != ' ')
            {
                return this.getStringWidth(text.Substring(0, i), fontsize);
            }
        }
        return this.getStringWidth(text, fontsize);
    }

    /// <summary>
    /// Width of the trailing spaces, found by taking the text after the last non-space. "ab  "
    /// measures "  ". An all-space or empty text measures the whole text.
    /// </summary>
    private int getRightBlankWidth(string text, int fontsize)
    {
        for (int i = text.Length - 1; i >= 0; i--)
        {
            if (text[i] != ' ')
            {
                return this.getStringWidth(text.Substring(i + 1), fontsize);
            }
        }
        return this.getStringWidth(text, fontsize);
    }

    /// <summary>
    /// Called when an effect stops. A finished paging slide refreshes the arrows for the default
    /// group; other effects are only logged. It always returns true.
    /// </summary>
    public bool onEffectStop(JEffect effect, string command)
    {
        Log.d("main", "effect Done!! - " + effect + ", command=" + command);
        if (effect is PagingEffect)
        {
            this.resetPaging(null);
        }
        return true;
    }

    /// <summary>
    /// Passes the appearance on to every object in list order; a released page does nothing.
    /// </summary>
    public void onAppear(NextPageInfo nextPageInfo)
    {
        if (this.list != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                tagObject.onAppear(nextPageInfo);
            }
        }
    }

    /// <summary>
    /// Hands floating objects of a valid type on to the new page: each gets onDisapear, then joins
    /// the new page with type 2. They stay in this list as well, so this page's release can still
    /// reach them unless the exception list holds them back.
    /// </summary>
    public void onDisapear(NextPageInfo nextPageInfo, TagPageObject newPageObject)
    {
        if (this.list != null)
        {
            foreach (TagObject tagObject in this.list)
            {
                if (tagObject != null && tagObject.isFloating() && tagObject.isValidType())
                {
                    tagObject.onDisapear(nextPageInfo);
                    if (newPageObject != null)
                    {
                        newPageObject.add(tagObject);
                    }
                }
            }
        }
    }
}
