/*
 * Builds one image element of a lesson page from a TagImage description, then styles it, places it
 * and makes it clickable. Init picks the label font and sets the label, reads the record extension
 * flags, and asks ResManager for the sprite. When the sprite arrives, and after any paired sound
 * reports Loaded, SetImage styles the Image by sprite name, clamps its size, places it, registers
 * effects and adds a Button or Toggle. Clicks then run doClick, doToggle or onKeyProcessing, which
 * play click media through readyAndPlay, write SetVar values to TagPlayer and pick the next page.
 * Effects created with withListener(this) report back to onEffectStop, and the loaded flag set at
 * the end of SetImage holds back floating until layout is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Libs;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements JEffectListener so that every effect registered with withListener(this) calls
/// onEffectStop on this object when it ends, which is how shuttle frames, timers and audio zoom are
/// advanced.
/// </summary>
public class TagImageObject : TagObject, JEffectListener
{
    /// <summary>
    /// Log tag passed to every Log.d call in this class.
    /// </summary>
    public const string TAG = "TagImageObj";

    /// <summary>
    /// Set by Init and cleared by release; ToString, pickID, pickBindID, pickLayer, pickInputMode
    /// and pickGroup return null or 0 once it is null, and doClick returns early.
    /// </summary>
    public TagImage tagImage= null;

    /// <summary>
    /// Passed along with every sprite and media request this object makes to ResManager, so each
    /// load is tied to the page that created the element.
    /// </summary>
    private string pageName;
    /// <summary>
    /// Second sprite used as the pressed or checked graphic, taken from frame 1 of Image when the
    /// tag has the BUTTON effect, or otherwise loaded from image path 1.
    /// </summary>
    private Sprite frame;
    /// <summary>
    /// Image is the main graphic. White is a backing that is shown only when the tag has a border.
    /// Toggled is an overlay used by the quiz sprites and as the Toggle's checked graphic.
    /// </summary>
    public Image Image;
    public Image White;
    public Image Toggled;


    public Font Pretendard_Regular;
    public Font Pretendard_Light;
    public Font NEXON_Lv1_Gothic_OTF_Light;
    public Font JalnanOTF;

    public Font NEX_ON_Lv1_Gothic_Low_OTFRegular;
    public Font NEX_ON_Lv1_Gothic_Low_OTFBold;

    /// <summary>
    /// Becomes true as the last step of SetImage; WaitLoad polls it each frame before letting
    /// base.Floating run.
    /// </summary>
    private bool loaded;
    /// <summary>
    /// Flipped on each doClick that finds SetVars, and chooses between getValue (true) and
    /// getValue2 (false) for every variable written.
    /// </summary>
    private bool check;
    /// <summary>
    /// These flags are set in Init from the tag's extension. isExtensionRecordListen also stops
    /// doClick and doToggle from playing click media.
    /// </summary>
    private bool isExtensionRecordListen;
    private bool isExtensionRecordShadowing;
    private bool isExtensionRecordStart;
    private bool isExtensionRecordPlay;
    private bool isExtensionRecordSave;
    private bool isExtensionRecordFinal;
    private bool movieReplay;
    private bool translated;
    private DateTime lastKeyPressedTime = DateTime.Now;
    /// <summary>
    /// Starts at -1 and is set to 0 in SetImage when the tag lists four or more image paths.
    /// </summary>
    private float animationIdx = -1;
    private List<object> unusedList;
    /// <summary>
    /// Creates the list on first use and then appends; duplicate objects are kept as separate
    /// entries.
    /// </summary>
    private void addUnused(object obj)
    {
        if (unusedList == null)
        {
            unusedList = new List<object>();
        }
        unusedList.Add(obj);
    }

    /// <summary>
    /// Returns the TagImage passed to Init, or null after release.
    /// </summary>
    public override Tag getTag()
    {
        return tagImage;
    }

    /// <summary>
    /// Holds lockObject, the same lock readyAndPlay and loadResources take, so a release cannot run
    /// in the middle of those. The base is released first, then the tag and page name are cleared.
    /// </summary>
    override public void release()
    {
        lock (lockObject)
        {
            base.release();
            tagImage = null;
            pageName = null;
        }
    }

    /// <summary>
    /// The six getters expose the flags set by Init; each stays false when the tag has no extension
    /// or a different one.
    /// </summary>
    public bool IsExtensionRecordListen()
    {
        return isExtensionRecordListen;
    }

    public bool IsExtensionRecordShadowing()
    {
        return isExtensionRecordShadowing;
    }

    public bool IsExtensionRecordStart()
    {
        return isExtensionRecordStart;
    }

    public bool IsExtensionRecordPlay()
    {
        return isExtensionRecordPlay;
    }

    public bool IsExtensionRecordSave()
    {
        return isExtensionRecordSave;
    }

    public bool IsExtensionRecordFinal()
    {
        return isExtensionRecordFinal;
    }

    /// <summary>
    /// Label text as it was at Init time.
    /// </summary>
    string defaultLabel;
    /// <summary>
    /// Requires non-null tagImage and pageName, because both are dereferenced before any null
    /// check, and a tag whose image path 0 exists, because its path is read unconditionally.
    /// Returns this so the caller can chain on the result.
    /// </summary>
    public TagImageObject Init(TagImage tagImage, string pageName, DateTime pageStartTime)
    {
        this.tagImage = tagImage;
        this.pageName = pageName;
        Font font = null;
        // The page name is checked in order: an exact match first, then two substring tests. The
        // first two branches set the local font that is handed to setLabelFont. The quiz branch
        // writes Label.font directly and leaves the local font null.
        if (pageName == "precheck_begin")
        {
            font = JalnanOTF;
        }
        else if (pageName.Contains("prechecktest"))
        {
            font = NEXON_Lv1_Gothic_OTF_Light;

            print("tagImage.getFont_Size() : " + tagImage.getFont_Size());
        }
        else if (pageName.Contains("quessingquiz"))
        {
            Label.font = NEXON_Lv1_Gothic_OTF_Light;
        }
        // An explicit font name on the tag overrides Label.font for just the two listed names;
        // NULL and any other name leave it as it was.
        if (tagImage.getFont() != null && tagImage.getFont().getFontName() != Libs.FontName.NULL)
        {
            switch (tagImage.getFont().getFontName())
            {
                case Libs.FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular:
                    Label.font = NEX_ON_Lv1_Gothic_Low_OTFRegular;
                    break;
                case Libs.FontName.NEX_ON_Lv1_Gothic_Low_OTFBold:
                    Label.font = NEX_ON_Lv1_Gothic_Low_OTFBold;
                    break;
                default:
                    break;
            }
        }
        // The label's x and y are turned into screen units by getRealx and getRealy, with y
        // lowered by 2. The colour lookup is given JColor.WHITE as its fallback, and the font size
        // goes through getRealFontSize.
        setLabelFont(
                getRealx(tagImage.getLabel_X()),
            getRealy(tagImage.getLabel_Y()) - 2,
            Libs.JColor.get(tagImage.getFont_Color(), Libs.JColor.WHITE),
            getRealFontSize(tagImage.getFont_Size()),
            tagImage.getLabel_Text(),
            tagImage.getLabelAlign_halign(),
            font);
        defaultLabel = tagImage.getLabel_Text();


        // Any image path containing "/bg_" marks the element as not clickable; for example the
        // overlay path "sys_images/bg_black_50.png" that doClick creates matches, because it
        // contains "/bg_".
        if (this.tagImage != null && this.tagImage.isValid(0) && this.tagImage.getImagePath(0).getPath().IndexOf("/bg_") >= 0)
        {
            cannotClick = true;
        }

        // Path 0 is captured here and reused by the sprite callback and by the sound_icon test at
        // the end of SetImage.
        ImagePath imagePath = this.tagImage.getImagePath(0);
        Extension extension = tagImage.getExtension();
        // Each extension type is tested on its own, so an extension matching one type raises just
        // that one flag.
        if (extension != null)
        {
            if (extension.equals(ExtensionType.RECORD_LISTEN))
            {
                isExtensionRecordListen = true;
            }
            if (extension.equals(ExtensionType.RECORD_SHADOWING))
            {
                isExtensionRecordShadowing = true;
            }
            if (extension.equals(ExtensionType.RECORD_START))
            {
                isExtensionRecordStart = true;
            }
            if (extension.equals(ExtensionType.RECORD_PLAY))
            {
                isExtensionRecordPlay = true;
            }
            if (extension.equals(ExtensionType.RECORD_SAVE))
            {
                isExtensionRecordSave = true;
            }
            if (extension.equals(ExtensionType.RECORD_FINAL))
            {
                isExtensionRecordFinal = true;
            }
        }
        // The sprite is requested for the page start plus delay_start milliseconds; for example, a
        // delay of 1500 requests it for 1.5 s after pageStartTime. With a paired sound, this tag
        // is marked Loaded and SetImage waits until the sound is Loaded; without one, SetImage
        // runs straight from the callback.
        Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(imagePath.getPath(), true, pageName, pageStartTime.AddMilliseconds(this.tagImage.getDelay_Start()), false, (sprite) =>
        {
            if (tagImage.PairSound != null)
            {
                tagImage.Loaded = true;
                StartCoroutine(WaitPairSound(tagImage.PairSound, sprite, imagePath));
            }
            else
            {
                SetImage(sprite, imagePath);
            }
        });
        return this;
    }

    /// <summary>
    /// Coroutine that WaitUntil re-checks every frame. If the paired sound never loads, SetImage
    /// never runs, loaded stays false and WaitLoad keeps waiting too.
    /// </summary>
    IEnumerator WaitPairSound(TagSound pairSound, Sprite sprite, ImagePath imagePath)
    {
        yield return new WaitUntil(() =>
        {
            return pairSound.Loaded;
        });
        SetImage(sprite, imagePath);
    }

    /// <summary>
    /// Styles the Image according to the sprite name, then does the layout that all elements share.
    /// The order matters: size changes come first, then the min/max clamp, then placement, because
    /// placement reads sizeDelta times localScale. Effects and buttons are set up last, so move
    /// effects start from the final position.
    /// </summary>
    void SetImage(Sprite sprite, ImagePath imagePath)
    {
        Vector2 revision = Vector2.zero;
        // For example, "quiz_correct_3" splits into "quiz", "correct" and "3", while "top_bar"
        // splits into "top" and "bar" and falls through to the name switch below.
        string[] splits = sprite.name.Split('_');

        // quiz_item_숫자, quiz_correct_숫자, quiz_incorrect_숫자, quiz_answer_숫자의 경우
        if (splits.Length > 1 && splits[0] == "quiz" && splits[1] != "good" && splits[1] != "oops")
        {
            // Quiz sprites other than good and oops become a sliced rounded box of fixed size 423
            // by 89, whatever the loaded sprite's own size.
            Image.sprite = Resources.Load<Sprite>("images/rounded_sqaure1");
            Image.type = Image.Type.Sliced;
            Image.rectTransform.sizeDelta = new Vector2(423, 89);

            // The item variant keeps the plain white box. Correct and answer get the purple label
            // and the correct-box sprite. Incorrect keeps the plain box but is given a fixed tint,
            // while every other non-item variant gets Color.white.
            if (splits[1] != "item")
            {
                if (splits[1] != "incorrect")
                {
                    Color color;
                    ColorUtility.TryParseHtmlString("#7663e6", out color);
                    Label.color = color;
                    Image.sprite = Resources.Load<Sprite>("images/rounded_sqaure1_correct");
                }



                if (splits[1] == "correct")
                {
                    // Expects a child named "good_job" under Image; Find returns null without one,
                    // and the SetActive call would then throw.
                    Image.transform.Find("good_job").gameObject.SetActive(true);
                }
                Image.color = splits[1] == "incorrect" ? new Color(0.99607843f, 0.4f, 0.4f) : Color.white;
            }
            Toggled.gameObject.SetActive(true);

            // The answer variant shows a fixed system sprite in the overlay, and the other
            // variants show the loaded sprite itself. Centred anchors and native size, then a
            // shift of 160 units to the left, put it at the box's left side.
            Toggled.sprite = splits[1] == "answer" ? Resources.Load<Sprite>("sys_images/quiz_correct") : sprite;
            Toggled.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            Toggled.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            Toggled.SetNativeSize();
            Toggled.rectTransform.transform.localPosition = new Vector3(-160, 0, 0);
        }
        // ety_숫자의 경우
        else if (splits.Length > 1 && splits[0] == "ety")
        {
            print("splits[1] : " + splits[1]);

            // An unknown second segment matches no case, so the Image is left as loaded and
            // revision stays zero.
            switch (splits[1])
            {
                // 중앙 네모박스
                case "box":
                    // With the sprite cleared, the Image draws as a flat rectangle of the given
                    // colour and size, 724 by 110.
                    Image.sprite = null;
                    Image.color = new Color(0.11372549f, 0.11372549f, 0.11372549f);
                    Image.rectTransform.sizeDelta = new Vector2(724, 110);
                    revision = tagImage.getRevisionPos();
                    break;

                // 중앙 네모박스 아래 방향 지시 화살표
                case "arrow":
                    Image.sprite = null;
                    Image.color = Color.white;
                    // getEtyArrow chooses the child that is drawn. With it, the Image collapses to
                    // 0 by 0 and only the arrow RawImage shows. Without it, the Image becomes an
                    // invisible 241 by 1 strip, with alpha 0, carrying the line RawImage 33 units
                    // below.
                    if (tagImage.getEtyArrow())
                    {
                        Image.rectTransform.sizeDelta = new Vector2(0, 0);
                        Image.rectTransform.localPosition = new Vector3(0, 20);
                        RawImage arrowImage = Util.MakeComponent<RawImage>("etymology_line_2", Image.transform);
                        arrowImage.texture = Resources.Load<Texture2D>("sys_images/etymology_line_2");
                        arrowImage.rectTransform.sizeDelta = new Vector2(459, 69);
                        arrowImage.rectTransform.localPosition = new Vector3(0, 0, 0);
                    }
                    else
                    {
                        Image.sprite = null;
                        Image.color = new Color(0.6666667f, 0.6666667f, 0.6666667f, 0f);
                        Image.rectTransform.sizeDelta = new Vector2(241, 1);
                        RawImage lineImage = Util.MakeComponent<RawImage>("etymology_line", Image.transform);
                        lineImage.texture = Resources.Load<Texture2D>("sys_images/etymology_line");
                        lineImage.rectTransform.sizeDelta = new Vector2(461, 84);
                        lineImage.rectTransform.localPosition = new Vector3(0, -33);
                    }
                   
                    revision = tagImage.getRevisionPos();
                    break;
                // ety_top
                case "top":
                    Image.rectTransform.sizeDelta = new Vector2(5, 27);
                    Image.sprite = Resources.Load<Sprite>("sys_images/etymology_line_3");
                    // Removes the Shadow from the top marker. The label is shown only when
                    // getEtyArrow is true.
                    Destroy(Image.GetComponent<Shadow>());
                    revision = tagImage.getRevisionPos();
                    Label.enabled = tagImage.getEtyArrow();
                    break;
                //　ety_first
                case "first":
                    revision = tagImage.getRevisionPos();
                    // Raises the Image's own local position by 135 units from wherever it
                    // currently sits.
                    Vector3 firstPos = Image.rectTransform.localPosition;
                    firstPos.y += 135;
                    Image.rectTransform.localPosition = firstPos;
                    break;
                //　ety_left
                case "left":
                    // Adds three stacked RawImage children, background, left panel and front, at
                    // fixed sizes below the Image, and then raises the Image by 240 units.
                    RawImage etymology_bg = Util.MakeComponent<RawImage>("etymology_bg", Image.transform);
                    etymology_bg.texture = Resources.Load<Texture2D>("sys_images/etymology_bg");
                    etymology_bg.rectTransform.sizeDelta = new Vector2(924, 433);
                    etymology_bg.rectTransform.localPosition = new Vector3(0, -300);
                    RawImage etymology_left = Util.MakeComponent<RawImage>("etymology_left", Image.transform);
                    etymology_left.texture = Resources.Load<Texture2D>("sys_images/etymology_left");
                    etymology_left.rectTransform.sizeDelta = new Vector2(924, 433);
                    etymology_left.rectTransform.localPosition = new Vector3(0, -300);
                    RawImage etymology_front = Util.MakeComponent<RawImage>("etymology_front", Image.transform);
                    etymology_front.texture = Resources.Load<Texture2D>("sys_images/etymology_front");
                    etymology_front.rectTransform.sizeDelta = new Vector2(884, 270);
                    etymology_front.rectTransform.localPosition = new Vector3(0, -363);
                    Vector3 leftPos = Image.rectTransform.localPosition;
                    leftPos.y += 240;
                    Image.rectTransform.localPosition = leftPos;
                    revision = tagImage.getRevisionPos();
                    break;
                //　ety_right
                case "right":
                    // Same build as the left case, but with the right panel texture.
                    RawImage etymology_bgr = Util.MakeComponent<RawImage>("etymology_bg", Image.transform);
                    etymology_bgr.texture = Resources.Load<Texture2D>("sys_images/etymology_bg");
                    etymology_bgr.rectTransform.sizeDelta = new Vector2(924, 433);
                    etymology_bgr.rectTransform.localPosition = new Vector3(0, -300);
                    RawImage etymology_right = Util.MakeComponent<RawImage>("etymology_right", Image.transform);
                    etymology_right.texture = Resources.Load<Texture2D>("sys_images/etymology_right");
                    etymology_right.rectTransform.sizeDelta = new Vector2(924, 433);
                    etymology_right.rectTransform.localPosition = new Vector3(0, -300);
                    RawImage etymology_frontr = Util.MakeComponent<RawImage>("etymology_front", Image.transform);
                    etymology_frontr.texture = Resources.Load<Texture2D>("sys_images/etymology_front");
                    etymology_frontr.rectTransform.sizeDelta = new Vector2(884, 270);
                    etymology_frontr.rectTransform.localPosition = new Vector3(0, -363);
                    Vector3 rightPos = Image.rectTransform.localPosition;
                    rightPos.y += 240;
                    Image.rectTransform.localPosition = rightPos;

                    revision = tagImage.getRevisionPos();
                    break;
            }
        }
        else
        {
            print("sprite.name : " + sprite.name);

            // Sprites that are neither quiz nor ety are matched on their full name.
            switch (sprite.name)
            {
                case "top_bar":
                    // The top bar is hidden, but the rest of SetImage still lays it out and marks
                    // it loaded.
                    Image.gameObject.SetActive(false);
                    break;

                case "precheck_title":
                case "guess_and_check_title":
                case "basic_test_title":
                    // 제목이 들어있는 타이틀 바
                    string title = "";

                    // The three title sprites share one fixed 1282 by 195 bar. The inner switch
                    // only picks the title text, which replaces whatever label the tag supplied.
                    Image.rectTransform.sizeDelta = new Vector2(1282, 195);

                    switch (sprite.name)
                    {
                        case "precheck_title":
                            title = "Pre-Check";
                            break;

                        case "guess_and_check_title":
                            title = "Guess & Check";
                            break;

                        case "basic_test_title":
                            title = "Basic Test";
                            break;
                    }
                    
                    Color new_color;
                    ColorUtility.TryParseHtmlString("#7663e6", out new_color);
                    Image.sprite = Resources.Load<Sprite>("images/basic_test_title_bg");
                    Image.color = Color.white;
                    Label.text = title;
                    Label.fontSize = 51;
                    Label.color = new_color;
                    // Destroy takes effect at the end of the frame, so the Shadow is still present
                    // for the rest of this call.
                    Destroy(Image.GetComponent<Shadow>());

                    break;
                // precheck_card : 문제 하단의 보기 버튼
                // precheck_card_transparent : 문제 하단의 보기 버튼 - 투명
                case "precheck_card":
                case "precheck_card_transparent":
                    // The card is a fixed 350 by 73 box. Every ContentSizeFitter on the label is
                    // set to horizontal Unconstrained, so the label can be sized to the box, and
                    // best-fit then shrinks long text to fit inside it.
                    Image.sprite = Resources.Load<Sprite>("z_new_image/Study/round_box_bg");
                    Image.color = Color.white;
                    Image.rectTransform.sizeDelta = new Vector2(350, 73);
                    ContentSizeFitter[] csfs = Label.GetComponents<ContentSizeFitter>();
                    for (int i = 0; i < csfs.Length; i++)
                    {
                        csfs[i].horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                    }
                    Label.resizeTextForBestFit = true;
                    Label.rectTransform.sizeDelta = Image.rectTransform.sizeDelta;
                    Label.color = Color.black;
                    Label.font = Pretendard_Light;
                    break;

                default:
                    // Motion and frame from the image path are applied before SetNativeSize, so
                    // sizeDelta follows the frame that is actually shown. Two names get fixed
                    // revision offsets, and every other sprite uses the tag's own revision.
                    Image.sprite = sprite;
                    Singleton<SpriteManager>.Instance.SetMotion(Image, imagePath.getMotion());
                    Singleton<SpriteManager>.Instance.SetFrame(Image, imagePath.getFrame(), true);
                    Image.SetNativeSize();

                    if (sprite.name == "sound_icon")
                    {
                        revision = new Vector2(89.6f, 55);
                    }
                    else if (sprite.name == "okbutton")
                    {
                        revision = new Vector2(540, 84);
                    }
                    else
                    {
                        revision = tagImage.getRevisionPos();
                    }

                    break;
            }
        }
        
        // Show and hide effects are keyed by image path 0 and are added only for a delay above
        // zero; a delay_start of 0 needs no ShowEffect.
        if (tagImage.isValid(0))
        {
            if (tagImage.getDelay_Start() > 0)
            {
                Singleton<EffectManager>.Instance.AddEffect<ShowEffect>(gameObject).Init(tagImage.getImagePath(0).getPath(), tagImage.getDelay_Start());
            }
            if (tagImage.getDelay_End() > 0)
            {
                Singleton<EffectManager>.Instance.AddEffect<HidingEffect>(gameObject).Init(tagImage.getImagePath(0).getPath(), tagImage.getDelay_End(), 100);
            }
        }
        // A tag without a position is centred at 500, 500 in tag coordinates.
        Position position = tagImage.getPosition();
        if (position == null)
        {
            position = new Position(500, 500);
        }
        // The height and width limits are optional and each is converted to screen units, then
        // truncated to int. A missing limit, or one of zero or less, is skipped.
        MinMaxInt nullableHeight = position.getHeight();
        MinMaxInt nullableWidth = position.getWidth();
        int? height_min;
        if (nullableHeight == null || nullableHeight.getMin() == null)
        {
            height_min = null;
        }
        else
        {
            height_min = (int)getRealy(nullableHeight.getMin().Value);
        }
        int? height_max;
        if (nullableHeight == null || nullableHeight.getMax() == null)
        {
            height_max = null;
        }
        else
        {
            height_max = (int)getRealy(nullableHeight.getMax().Value);
        }
        // For example, a sizeDelta.y of 100 with a height_min of 150 gives a height_base of 1.5.
        // This scales the transform's y by 1.5, or for "black_50t" stretches sizeDelta.y to 150
        // and leaves the scale at 1.
        float height_base = 1;
        if (height_min != null && height_min > 0 && Image.rectTransform.sizeDelta.y < height_min)
        {
            height_base = height_min.Value / Image.rectTransform.sizeDelta.y;
            // For "black_50t" the rect itself is resized rather than the transform scaled, so its
            // scale stays as it was.
            if (sprite.name == "black_50t")
            {
                Image.rectTransform.sizeDelta = new Vector2(Image.rectTransform.sizeDelta.x, Image.rectTransform.sizeDelta.y * height_base);
            }
            else
            {
                Util.SetScaleY(transform, height_base);
            }
        }
        // The max check compares the unscaled sizeDelta as well; for example, a height of 300 with
        // a max of 200 gives a y scale of about 0.667.
        if (height_max != null && height_max > 0 && Image.rectTransform.sizeDelta.y > height_max)
        {
            height_base = height_max.Value / Image.rectTransform.sizeDelta.y;
            if (sprite.name == "black_50t")
            {
                Image.rectTransform.sizeDelta = new Vector2(Image.rectTransform.sizeDelta.x, Image.rectTransform.sizeDelta.y * height_base);
            }
            else
            {
                Util.SetScaleY(transform, height_base);
            }
        }
        int? width_min;
        if (nullableWidth == null || nullableWidth.getMin() == null)
        {
            width_min = null;
        }
        else
        {
            width_min = (int)getRealx(nullableWidth.getMin().Value);
        }
        int? width_max;
        if (nullableWidth == null || nullableWidth.getMax() == null)
        {
            width_max = null;
        }
        else
        {
            width_max = (int)getRealx(nullableWidth.getMax().Value);
        }
        // Width follows the same rules as height, with getRealx and the x scale.
        float width_base = 1;
        if (width_min != null && width_min > 0 && Image.rectTransform.sizeDelta.x < width_min)
        {
            width_base = width_min.Value / Image.rectTransform.sizeDelta.x;
            if (sprite.name == "black_50t")
            {
                Image.rectTransform.sizeDelta = new Vector2(Image.rectTransform.sizeDelta.x * width_base, Image.rectTransform.sizeDelta.y);
            }
            else
            {
                Util.SetScaleX(transform, width_base);
            }

        }
        if (width_max != null && width_max > 0 && Image.rectTransform.sizeDelta.x > width_max)
        {
            width_base = width_max.Value / Image.rectTransform.sizeDelta.x;
            if (sprite.name == "black_50t")
            {
                Image.rectTransform.sizeDelta = new Vector2(Image.rectTransform.sizeDelta.x * width_base, Image.rectTransform.sizeDelta.y);
            }
            else
            {
                Util.SetScaleX(transform, width_base);
            }

        }
        // For example, scales of 1.5 on x and 0.8 on y both become 0.8 here; a full position keeps
        // the two axes independent.
        if (!position.IsFull())
        {    // annotation에 따라 이미지 높이,넓이가 조정될시 이미지 비율은 그대로 유지되어야 함.
            float scale = Math.Min(transform.localScale.x, transform.localScale.y);
            Util.SetScaleXY(transform, scale, scale);
        }

        // Anchors by alignment. The direction value times half the scaled size is subtracted, and
        // revision is added. For example, a direction of 1 with a width of 200 at scale 1 moves x
        // left by 100; a direction of 0 leaves the position as given.
        Util.SetLocalPosition(transform, 
            getRealx(position.getX()) - tagImage.getAlign_Halign().getDirection() * Image.rectTransform.sizeDelta.x * transform.localScale.x / 2 + revision.x,
            getRealy(position.getY()) - tagImage.getAlign_Valign().getDirection() * Image.rectTransform.sizeDelta.y * transform.localScale.y / 2 + revision.y);
        
        // White is sized to the scaled image plus the border on each axis, then divided by this
        // object's scale to offset it. For example, a 200 by 100 image at scale 1 with a border of
        // 10 and a 10 by 10 White gives White scales of 21 and 11.
        if (tagImage.getBorder() > 0)
        {
            White.gameObject.SetActive(true);
            White.sprite = Scenegleton<ResManager>.Instance.systemWhite;
            White.SetNativeSize();
            int width = (int)(Image.rectTransform.sizeDelta.x * transform.localScale.x + (int)getRealBorder(tagImage.getBorder()));
            int height = (int)(Image.rectTransform.sizeDelta.y * transform.localScale.y + (int)getRealBorder(tagImage.getBorder()));
            Util.SetScaleXY(White.transform,
                width / White.rectTransform.sizeDelta.x / transform.localScale.x,
                height / White.rectTransform.sizeDelta.y / transform.localScale.y);
        }
        if (tagImage.getImagePaths().Count >= 4)
        {
            animationIdx = 0;
        }

        // Each effect entry is tested against every type on its own. Parameters are read by index
        // from 1, with defaults where parsing fails, such as speed 1, frame speed 1.0, loop count
        // 10 and wait 0. Null entries are skipped.
        List<Effect> effectList = tagImage.getEffectList();
        if (effectList != null)
        {
            foreach (Effect effect in effectList)
            {
                if (effect != null)
                {
                    if (effect.equals(EffectType.BUTTON))
                    {
                        isEffectButton = true;
                    }
                    if (effect.equals(EffectType.BLINK))
                    {
                        // The blink runs under EFFECT_NAME_BLINK with fixed arguments.
                        Singleton<EffectManager>.Instance.AddEffect<BlinkEffect>(gameObject).Init(EFFECT_NAME_BLINK, 20, 60, 30);
                    }
                    if (effect.equals(EffectType.SHUTTLE))
                    {
                        isEffectShuttle = true;
                        // The shuttle offsets and speed are only stored here. The origin is read
                        // after this loop, and onKeyProcessing starts the moves later.
                        shuttle_paramx = SignedFloat.parse(effect.getParam(1));
                        shuttle_paramy = SignedFloat.parse(effect.getParam(2));
                        shuttle_speed = StringUtils.parseInt(effect.getParam(3), 1);
                    }
                    if (effect.equals(EffectType.FRAME_ANI))
                    {
                        isEffectAnimation = true;
                        animation_motion = StringUtils.parseInt(effect.getParam(1), 0);
                        animation_frame_speed = StringUtils.parseFloat(effect.getParam(2), 1.0f);
                        animation_loop_cnt = StringUtils.parseInt(effect.getParam(3), 10);
                        animation_wait = StringUtils.parseInt(effect.getParam(4), 0);
                        Singleton<SpriteManager>.Instance.SetMotion(Image, animation_motion);
                        // The frame loop runs on the Image's own GameObject, not on this object,
                        // with the motion set just above.
                        Singleton<EffectManager>.Instance.AddEffect<FrameLoopEffect>(Image.gameObject).Init("frame", animation_frame_speed, animation_loop_cnt, animation_wait);
                    }
                    if (effect.equals(EffectType.SHUTTLE))
                    {
                        isEffectShuttle = true;
                        shuttle_paramx = SignedFloat.parse(effect.getParam(1));
                        shuttle_paramy = SignedFloat.parse(effect.getParam(2));
                        shuttle_speed = StringUtils.parseInt(effect.getParam(3), 1);
                    }
                    // The element jumps to a start point computed from its laid-out position, and
                    // MoveEffect then carries it back to that laid-out position. If either offset
                    // fails to parse, nothing moves.
                    if (effect.equals(EffectType.MOVE_FROM))
                    {
                        SignedFloat paramx = SignedFloat.parse(effect.getParam(1));
                        SignedFloat paramy = SignedFloat.parse(effect.getParam(2));
                        int speed = StringUtils.parseInt(effect.getParam(3), 1);
                        float wait = StringUtils.parseFlo(effect.getParam(4), 0);
                        if (paramx != null && paramy != null)
                        {
                            float startx = paramx.caculate(Util.GetX(transform));
                            float starty = paramy.caculate(Util.GetY(transform));
                            float endx = Util.GetX(transform);
                            float endy = Util.GetY(transform);
                            Util.SetLocalPosition(transform, startx, starty);
                            Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init("move_from", endx, endy, speed, wait);
                        }
                    }
                    // The position and the scale are both set to values derived from the laid-out
                    // ones, and ZoomMoveEffect returns them to the laid-out position and scale at
                    // the given speed, 1 by default.
                    if (effect.equals(EffectType.ZOOM_MOVE_FROM))
                    {
                        SignedFloat from_posX = SignedFloat.parse(effect.getParam(1));
                        SignedFloat from_posY = SignedFloat.parse(effect.getParam(2));
                        SignedFloat scalex = SignedFloat.parse(effect.getParam(3));
                        SignedFloat scaley = SignedFloat.parse(effect.getParam(4));
                        int speed = StringUtils.parseInt(effect.getParam(5), 1);
                        // As with move_from, the offsets and the scales must all parse, or nothing
                        // is moved.
                        if (from_posX != null && from_posY != null && scalex != null && scaley != null)
                        {
                            float startx = from_posX.caculate(Util.GetX(transform));
                            float starty = from_posY.caculate(Util.GetY(transform));
                            float scale_startx = scalex.caculate(transform.localScale.x);
                            float scale_starty = scaley.caculate(transform.localScale.y);
                            float endx = Util.GetX(transform);
                            float endy = Util.GetY(transform);
                            float scale_endx = transform.localScale.x;
                            float scale_endy = transform.localScale.y;
                            Util.SetLocalPosition(transform, startx, starty);
                            Util.SetScaleXY(transform, scale_startx, scale_starty);
                            print("zoom_move_from.from_X=" + from_posX);
                            print("zoom_move_from.from_Y=" + from_posY);
                            print("zoom_move_from.getX()=" + Util.GetX(transform));
                            print("zoom_move_from.getY()=" + Util.GetY(transform));
                            print("zoom_move_from.getScalex()=" + transform.localScale.x);
                            print("zoom_move_from.getScaley()=" + transform.localScale.y);
                            Singleton<EffectManager>.Instance.AddEffect<ZoomMoveEffect>(gameObject).Init("zoom_move_from", endx, endy, scale_endx, scale_endy, speed);

                        }
                    }
                }
            }
            // The angle is applied only inside this block, so a tag without an effect list keeps
            // angle 0 here.
            int? angle = tagImage.getAngle();
            if (angle != null)
            {
                Util.SetAngle(transform, angle.Value);
            }
            // The origin is read after the move effects have run, so a move_from or zoom_move_from
            // on the same image leaves its start point as the shuttle origin.
            if (isEffectShuttle)
            {
                shuttle_ox = Util.GetX(transform);
                shuttle_oy = Util.GetY(transform);
            }
        }

        // Non-empty SetVars make a Toggle. Otherwise a media next page, click medias or a click
        // page make a Button. The Image is the target graphic, with no colour transition.
        List<SetVar> setvar_list = tagImage.getClickSetVars();
        bool isToggle = setvar_list != null && setvar_list.Count > 0;
        if (isToggle || tagImage.getMediaNextPage() != null || tagImage.getClickMedias() != null || tagImage.getClickPage() != null)
        {
            Selectable select;
            if (isToggle)
            {
                select = gameObject.AddComponent<Toggle>();
            }
            else
            {
                select = gameObject.AddComponent<Button>();
            }
            select.targetGraphic = Image;
            select.transition = Selectable.Transition.None;
            if (isEffectButton)
            {
                // With the BUTTON effect, frame 1 of the Image's frame set becomes the pressed
                // sprite without any load.
                frame = Singleton<SpriteManager>.Instance.GetFrameSprite(Image, 1);
                SetButton(select, frame);
            }
            else
            {
                if (tagImage.getImagePath(1) != null)
                {
                    // Path 1 is loaded asynchronously. If the toggle starts selected, its SetVars
                    // are written with getValue before SetButton sets isOn, so the variables match
                    // the initial state.
                    Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(1).getPath(), true, pageName, DateTime.Now, false, (spr) =>
                    {
                        frame = spr;
                        if (isToggle && tagImage.getSelected())
                        {
                            foreach (SetVar setvar in setvar_list)
                            {
                                TagPlayer.getInstance().setVar(setvar.getVar(), setvar.getValue());
                            }
                        }
                        SetButton(select, frame, tagImage.getSelected());

                    });
                }
                else
                {
                    SetButton(select, null);
                }

            }
        }
        //이미지 경로에 sound_icon이 포함된 경우
        else if (imagePath.getPath().Contains("sound_icon"))
        {
            // The sound icon's Button finds its sound on the first click that succeeds. Among the
            // TagObjects under LearnObjects in hierarchy order, it takes the last TagImageObject
            // that has a click page; if this icon comes before it and that object is active, the
            // first TagSoundObject after the icon is bound. For example, icon 0, sound 1 and next
            // button 2 bind index 1.
            AudioSource audioSource = null;

            Button button = gameObject.AddComponent<Button>();

            button.transition = Selectable.Transition.None;

            bool soundSetted = false;

            button.onClick.AddListener(() =>
            {
                if (!soundSetted)
                {
                    List<TagObject> tagObjects = new List<TagObject>(Screenton<ScreenLearn>.Instance.LearnObjects.GetComponentsInChildren<TagObject>());

                    int lastClickPageIdx = tagObjects.FindLastIndex(tagObj => {
                        if (!(tagObj is TagImageObject))
                            return false;
                        TagImage findTagImage = (tagObj as TagImageObject).getTagImage();
                        if (findTagImage == null)
                            return false;

                        return findTagImage.getClickPage() != null;

                    });

                    int myIdx = tagObjects.IndexOf(this);


                    // If the lookup fails, soundSetted stays false and the search runs again on
                    // the next click.
                    if (myIdx < lastClickPageIdx && tagObjects[lastClickPageIdx].gameObject.activeSelf)
                    {
                        soundSetted = true;
                        int soundObjIdx = tagObjects.FindIndex(myIdx + 1,tagObj => tagObj is TagSoundObject);
                        if (soundObjIdx != -1)
                        {
                            audioSource = tagObjects[soundObjIdx].GetComponent<AudioSource>();
                        }
                    }
                }

                if (soundSetted && audioSource != null)
                {
                    print(audioSource.clip.name);
                    audioSource.Play();
                }
            });


        }

        // Set last, so WaitLoad lets floating begin only after layout, effects and buttons are in
        // place.
        loaded = true;
    }

    /// <summary>
    /// Floats only when the tag has the FLOATING effect, and defers base.Floating to a coroutine
    /// until SetImage has finished.
    /// </summary>
    protected override void Floating(NextPageInfo nextPageInfo)
    {
        if(isFloating())
        {
            StartCoroutine(WaitLoad(nextPageInfo));
        }
    }

    IEnumerator WaitLoad(NextPageInfo nextPageInfo)
    {
        yield return new WaitUntil(() => {
            return loaded;
        });
        base.Floating(nextPageInfo);
    }

    /// <summary>
    /// Wires a Toggle or a Button with the optional second sprite. For a Toggle, isOn is set before
    /// doToggle is added as a listener, so the initial state does not trigger doToggle. For a
    /// Button, onKeyProcessing is added before doClick, so the shuttle move starts before the click
    /// handling.
    /// </summary>
    void SetButton(Selectable select, Sprite sprite, bool check = false)
    {
        if (select is Toggle)
        {
            Toggle toggle = select as Toggle;
            toggle.toggleTransition = Toggle.ToggleTransition.None;
            if (sprite != null)
            {
                Toggled.gameObject.SetActive(true);
                Toggled.transform.localPosition = Vector3.zero;
                // Quiz result sprites get a rounded box, tinted by result and sized to the
                // overlay's parent. The result sprite goes in a child that stays hidden until the
                // toggle is checked.
                if (sprite.name == "quiz_correct" || sprite.name == "quiz_incorrect")
                {
                    
                    Toggled.sprite = Resources.Load<Sprite>("images/rounded_sqaure1");
                    Toggled.type = Image.Type.Sliced;

                    Toggled.color = sprite.name == "quiz_correct" ? new Color(0.2549019607843137f, 0.6470588235294118f, 0.9215686274509803f) : new Color(0.99607843f, 0.4f, 0.4f);
                    Toggled.GetComponent<RectTransform>().sizeDelta = Toggled.transform.parent.GetComponent<RectTransform>().sizeDelta;

                    Image img = Util.MakeComponent<Image>(sprite.name, Toggled.transform);
                    img.sprite = sprite;
                    img.rectTransform.transform.localPosition = new Vector3(-160, 0, 0);
                    img.SetNativeSize();
                    img.gameObject.SetActive(false);

                }
                else if (sprite.name == "precheck_card_selected")
                {
                    Toggled.sprite = Resources.Load<Sprite>("z_new_image/Study/checked_roudd_box");
                }
                else
                {
                    Toggled.sprite = sprite;
                }
                // Toggle.graphic makes Unity show or hide Toggled as isOn changes. The label is
                // moved last among its siblings so it draws above the overlay.
                toggle.graphic = Toggled;
                Label.transform.SetAsLastSibling();
            }

            // Moving this object last makes it draw above its siblings under the same parent.
            transform.SetAsLastSibling();

            toggle.isOn = check;
            if (check)
            {
                // Shows the overlay's children for an initially checked toggle, the same way
                // doToggle does when it is checked.
                for (int i = 0; i < Toggled.transform.childCount; i++)
                {
                    Toggled.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            toggle.onValueChanged.AddListener(doToggle);
            return;
        }
        if (sprite != null)
        {
            // SpriteSwap with only pressedSprite set shows the second sprite while the button is
            // held.
            select.transition = Selectable.Transition.SpriteSwap;
            SpriteState spriteState = new SpriteState();
            spriteState.pressedSprite = sprite;
            select.spriteState = spriteState;
        }
        Button btn = select as Button;
        if (isEffectShuttle)
        {
            btn.onClick.AddListener(onKeyProcessing);
        }
        btn.onClick.AddListener(doClick);
    }

    public TagImage getTagImage()
    {
        return tagImage;
    }

    /// <summary>
    /// Returns null, not an empty string, once the tag has been released.
    /// </summary>
    public override string ToString()
    {
        if (tagImage == null)
        {
            return null;
        }
        return tagImage.ToString();
    }

    /// <summary>
    /// Does nothing until readyAndPlay has created an AudioSource. Otherwise it stops playback,
    /// ignoring InvalidOperationException, and then stops every AudioPlayDelayEffect on this object
    /// with a null command.
    /// </summary>
    public override void stopPlayer()
    {
        if (mplayer != null)
        {
            try
            {
                if (mplayer.isPlaying)
                {
                    mplayer.Stop();
                }
            }
            catch (InvalidOperationException) { }
            foreach (JEffect jef in Singleton<EffectManager>.Instance.GetEffectList(gameObject))
            {
                if (jef is AudioPlayDelayEffect)
                {
                    jef.stop(null);
                }
            }
        }
    }

    private bool cannotClick;           // bg라는 문구가 이미지 경로에 포함된 경우
    private bool isEffectButton;               // 이펙트가 버튼형태인지
    private AudioSource mplayer;                 // 오디오소스 컴포넌트
    private bool isEffectShuttle;              // 이펙트가 shuttle인가
    private float shuttle_ox;               // shuttle의 원래 x 위치
    private float shuttle_oy;               // shuttle의 원래 y 위치
    private SignedFloat shuttle_paramx;         // x 방향 
    private SignedFloat shuttle_paramy;         // y 방향
    private float shuttle_speed;            // shuttle 속도
    private bool isEffectAnimation;            // 이펙트가 animation인가
    private int animation_motion;           // 모션 이펙트시 사용되는 motion 속성값
    private float animation_frame_speed;    // 모션 이펙트시 사용되는 frame speed 속성값
    private int animation_loop_cnt;         // 모션 이펙트시 사용되는 loop count 속성값
    private int animation_wait;             // 모션 이펙트시 사용되는 wait 속성값
    /// <summary>
    /// Static, so one list is shared by every instance; doToggle works on its own local array of
    /// the same name.
    /// </summary>
    static List<Toggle> toggles = new List<Toggle>();
    /// <summary>
    /// Zero until the first ZOOM_AUDIO click records the x scale. After that it is the base for
    /// zooming in to 1.15 times and for zooming back in onEffectStop.
    /// </summary>
    private float scaleox;
    /// <summary>
    /// Reset to false at the end of each doClick.
    /// </summary>
    private bool clicked;
    /// <summary>
    /// The shuttle alternates on the Image's frame. Frame 0 starts the outward move and plays the
    /// first click media. Frame 1 moves back toward the stored origin and plays the second.
    /// onEffectStop changes the frame only when a move ends, so a click during a move sees the old
    /// frame; any other frame does nothing.
    /// </summary>
    public void onKeyProcessing()
    {
        if (Singleton<SpriteManager>.Instance.GetFrame(Image) == 0)
        {
            JEffect jef1 = Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init(EFFECT_NAME_SHUTTLE_GO, shuttle_paramx, shuttle_paramy, shuttle_speed, 0).withListener(this);
            triggerToBindList(jef1);
            readyAndPlay(PlayOrder.FIRST);
        }
        else if (Singleton<SpriteManager>.Instance.GetFrame(Image) == 1)
        {
            JEffect jef2 = Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init(EFFECT_NAME_SHUTTLE_COME, SignedFloat.parse(shuttle_ox, Util.GetX(transform)), SignedFloat.parse(shuttle_oy, Util.GetY(transform)), shuttle_speed, 0).withListener(this);
            triggerToBindList(jef2);
            readyAndPlay(PlayOrder.SECOND);

        }
    }

    /// <summary>
    /// Chooses which click media to play and plays it. A TRANSLATION marker at index 0 with three
    /// or more media always picks index 1. Otherwise, for example, SECOND with one media picks 0,
    /// THIRD with two picks 1, and RANDOM with four picks 0 to 3. Nothing plays when the list is
    /// empty.
    /// </summary>
    private void readyAndPlay(PlayOrder playOrder)
    {
        lock (lockObject)
        {
            int mediaIdx = 0;
            int size = tagImage.getClickMediaSize();
            if (size > 0)
            {
                if (tagImage.getClickMedia(0) == AppTagWriterConf.TRANSLATION && size >= 3)
                {
                    mediaIdx = 1;
                }
                else if (playOrder == PlayOrder.RANDOM)
                {
                    mediaIdx = UnityEngine.Random.Range(0, size);
                }
                else if (playOrder == PlayOrder.FIRST)
                {
                    mediaIdx = 0;
                }
                else if (playOrder == PlayOrder.SECOND)
                {
                    mediaIdx = size >= 2 ? 1 : 0;
                }
                else if (playOrder == PlayOrder.THIRD)
                {
                    mediaIdx = size >= 3 ? 2 : size - 1;
                }

                // The old clip is cleared before the asynchronous load, so a stale clip is not
                // kept while the new one loads.
                if (mplayer != null)
                {
                    mplayer.clip = null;
                }
                // The AudioSource is created on the first clip that loads and reused after that; a
                // null clip changes nothing.
                Scenegleton<ResManager>.Instance.getMediaPlayerFromDynamic(tagImage.getClickMedia(mediaIdx), true, pageName, DateTime.Now, (AudioClip clip) =>
                {
                    if (clip != null)
                    {
                        if (this.mplayer == null)
                        {
                            this.mplayer = gameObject.AddComponent<AudioSource>();
                        }
                        this.mplayer.clip = clip;
                        play(this.mplayer, tagImage.getClickMedia(mediaIdx));
                    }
                });

            }
        }
    }

    enum PlayOrder
    {
        RANDOM, FIRST, SECOND, THIRD
    }



    /// <summary>
    /// The check argument is the Toggle's new isOn. Click media plays at random unless the element
    /// is a listen recorder or a shuttle. The SetVars write getValue when checked and getValue2
    /// when cleared, and the overlay's children follow the state.
    /// </summary>
    private void doToggle(bool check)
    {
        if (!isExtensionRecordListen && !isEffectShuttle && tagImage.getClickMedias() != null)
        {
            readyAndPlay(PlayOrder.RANDOM);
        }

        List<SetVar> setvar_list = tagImage.getClickSetVars();
        if (setvar_list != null && setvar_list.Count > 0)
        {
            string path;
            if (check)
            {
                // Path 1 is optional and the path is only logged; path 0 is read without a null
                // check.
                path = tagImage.getImagePath(1)?.getPath();
                for (int i = 0; i < Toggled.transform.childCount; i++)
                {
                    Toggled.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            else
            {
                path = tagImage.getImagePath(0).getPath();
                for (int i = 0; i < Toggled.transform.childCount; i++)
                {
                    Toggled.transform.GetChild(i).gameObject.SetActive(false);
                }
            }


            Log.d(TAG, "tagImage.path=" + path);

            if (setvar_list != null)
            {
                foreach (SetVar setvar in setvar_list)
                {
                    TagPlayer.getInstance().setVar(setvar.getVar(), check ? setvar.getValue() : setvar.getValue2());
                }
            }
        }

        // Bulging takes precedence over zoom audio. For zoom, any running zoom is removed first,
        // then it grows to 1.15 times the recorded scale; for example, 0.8 becomes 0.92.
        if (hasEffect(EffectType.BULDING))
        {
            Singleton<EffectManager>.Instance.AddEffect<MyBulgingEffect>(gameObject).Init(EffectType.BULDING.getName());
        }
        else if (hasEffect(EffectType.ZOOM_AUDIO))
        {
            Singleton<EffectManager>.Instance.RemoveEffect(gameObject, EffectType.ZOOM_AUDIO.getName());
            if (scaleox == 0)
            {
                scaleox = transform.localScale.x;
            }
            Singleton<EffectManager>.Instance.AddEffect<MyZoomSimpleEffect>(gameObject).Init(EffectType.ZOOM_AUDIO.getName(), scaleox * 1.15f, true);
        }
        if (tagImage.getClickPage() != null)
        {
            // Choosing a page disables every Toggle under LearnObjects, so no other choice can be
            // made before the page changes. The second NextPageInfo argument is true only with a
            // BUTTON_LEFT effect.
            Toggle[] toggles = Screenton<ScreenLearn>.Instance.LearnObjects.GetComponentsInChildren<Toggle>();
            foreach (Toggle toggle in toggles)
            {
                toggle.enabled = false;
            }
            TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getClickPage().getPageid(), getToBeNext().Value));
        }
    }

    /// <summary>
    /// Handles a Button click. A valid clickable condition that is not met shows its error toast
    /// when one is set. A tag with an input mode does nothing here. Otherwise the click shows a
    /// translation, starts a video, or runs media, SetVars, zoom and the next page.
    /// </summary>
    private void doClick()
    {
        if (tagImage == null)
        {
            return;
        }
        Log.d(TAG, "============");

        lastKeyPressedTime = DateTime.Now;
        bool clickable = TagPlayer.getInstance().isOK(tagImage.getClickable());
        if (tagImage.getClickable() != null && tagImage.getClickable().isValid() && !clickable && tagImage.getClickableError() != null)
        {
            Scenegleton<NativePlugin>.Instance.Toast(tagImage.getClickableError(), false);
        }
        else if (tagImage.getInputMode() == null) // input 속성이 입력된 버튼은 다음페이지가 입력에 의해 결정된다
        {
            if (
                tagImage.getClickable() == null ||
                !tagImage.getClickable().isValid() ||
                clickable
                )
            {
                // Translation mode is used when media 0 is the TRANSLATION marker and there are
                // three or more media; media 2 holds the text. The translated flag lets the
                // overlay be built once, and later clicks do nothing.
                if (tagImage.getClickMediaSize() >= 3 && tagImage.getClickMedia(0) == AppTagWriterConf.TRANSLATION)
                {
                    if (!translated)
                    {
                        translated = true;
                        var imageObjects = Screenton<ScreenLearn>.Instance.LearnObjects.GetComponentsInChildren<TagImageObject>();

                        var sideButtons = System.Array.FindAll<TagImageObject>(imageObjects, (obj) =>
                        {
                            return obj.Image.sprite != null && (obj.Image.sprite.name == "leftbutton" || obj.Image.sprite.name == "rightbutton");
                        });

                        // A dim full panel and the coloured text ('^' marks the coloured parts)
                        // are added to TransObjects. The side buttons are then moved last among
                        // their siblings so they stay above the overlay.
                        Screenton<ScreenLearn>.Instance.TransObjects.Add(TagImageObject.makeInstance(new TagImage(new string[] { "sys_images/bg_black_50.png" })
                            .withPosition(new Position(500, 500, 1000, 200, true)), pageName, DateTime.Now).gameObject);

                        var text = TagObject.makeInstance(new TagText(StringUtils.SetColorTag(tagImage.getClickMedia(2), '^', "#7663e6")).withPosition(500, 500).withAlign(Halign.CENTER)
                            .withFont(AppTagWriterConf.SIZE_TRANSLATION).addEffect(EffectType.FLOATING), pageName, DateTime.Now);
                        Screenton<ScreenLearn>.Instance.TransObjects.Add(text.gameObject);
                        text.Label.color = UnityEngine.Color.white;

                        for (int i = 0; i < sideButtons.Length; i++)
                        {
                            sideButtons[i].transform.SetAsLastSibling();
                        }
                    }
                }
                else
                {
                    string url = tagImage.getClickMedia(0);
                    // An mp4 first media with a media next page stores the movie name against that
                    // page id and plays the video through an AudioPlayDelayEffect that reports
                    // back to onEffectStop; a failed load plays nothing.
                    if (url != null && url.ToLower().EndsWith(".mp4") && tagImage.getMediaNextPage() != null)
                    {
                        Singleton<MovieNameStorage>.Instance.setMovieName(url, tagImage.getMediaNextPage().getPageid());
                        Log.d(TAG, "Click Video : url=" + url);
                        Scenegleton<ResManager>.Instance.getVideo(url, (result) =>
                        {
                            if (result != null)
                            {
                                Singleton<EffectManager>.Instance.AddEffect<AudioPlayDelayEffect>(this.gameObject).Init(url, result, 0, true, "MOVIE", Singleton<MovieNameStorage>.Instance.getMovieName()).withListener(this);
                            }
                        });
                    }
                    else
                    {
                        if (!isExtensionRecordListen && !isEffectShuttle && tagImage.getClickMedias() != null)
                        {
                            readyAndPlay(PlayOrder.RANDOM);
                        }
                        // The same SetVar and zoom rules as doToggle, but the state lives in check
                        // and flips on each click, and image path 1 must exist when it turns true.
                        List<SetVar> setvar_list = tagImage.getClickSetVars();
                        if (setvar_list != null && setvar_list.Count > 0)
                        {
                            this.check = !this.check;
                            string path;
                            if (this.check)
                            {
                                path = tagImage.getImagePath(1).getPath();
                            }
                            else
                            {
                                path = tagImage.getImagePath(0).getPath();
                            }

                            Log.d(TAG, "tagImage.path=" + path);

                            if (setvar_list != null)
                            {
                                foreach (SetVar setvar in setvar_list)
                                {
                                    TagPlayer.getInstance().setVar(setvar.getVar(), this.check ? setvar.getValue() : setvar.getValue2());
                                }
                            }
                        }

                        if (hasEffect(EffectType.BULDING))
                        {
                            Singleton<EffectManager>.Instance.AddEffect<MyBulgingEffect>(gameObject).Init(EffectType.BULDING.getName());
                        }
                        else if (hasEffect(EffectType.ZOOM_AUDIO))
                        {
                            Singleton<EffectManager>.Instance.RemoveEffect(gameObject, EffectType.ZOOM_AUDIO.getName());
                            if (scaleox == 0)
                            {
                                scaleox = transform.localScale.x;
                            }
                            Singleton<EffectManager>.Instance.AddEffect<MyZoomSimpleEffect>(gameObject).Init(EffectType.ZOOM_AUDIO.getName(), scaleox * 1.15f, true);
                        }

                        if (tagImage.getClickPage() != null)
                        {
                            // Any translation overlays are destroyed at once and the list is
                            // cleared before the next page is set, so they do not carry over to
                            // the new page.
                            if (Screenton<ScreenLearn>.Instance.TransObjects.Count > 0)
                            {
                                for (int i = 0; i < Screenton<ScreenLearn>.Instance.TransObjects.Count; i++)
                                    GameObject.DestroyImmediate(Screenton<ScreenLearn>.Instance.TransObjects[i]);

                                Screenton<ScreenLearn>.Instance.TransObjects.Clear();
                            }

                            TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getClickPage().getPageid(), getToBeNext().Value));
                        }
                    }
                }
            }
        }


        Log.d(TAG, "var.studycheck.cnt=" + TagPlayer.getInstance().getVarInt("var.studycheck.cnt", 0));

        clicked = false;

    }


    /// <summary>
    /// Preloads every image path the tag lists, skipping null entries, without a callback, while
    /// holding the shared lock.
    /// </summary>
    public override void loadResources()
    {
        lock (lockObject)
        {
            for (int i = 0; i < tagImage.getImagePaths().Count; i++)
            {
                if (tagImage.getImagePath(i) != null)
                {
                    Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(i).getPath(), true, pageName, DateTime.Now, true, null);
                }
            }
        }
    }

    /// <summary>
    /// Computed on first use from the BUTTON_LEFT effect and cached, so getToBeNext().Value never
    /// sees null.
    /// </summary>
    private bool? toBeNext;
    private bool? getToBeNext()
    {
        if (!toBeNext.HasValue)
        {
            toBeNext = hasEffect(EffectType.BUTTON_LEFT);
        }
        return toBeNext;
    }

    public override List<Effect> pickEffectList()
    {
        return tagImage.getEffectList();
    }
    /// <summary>
    /// Cached the same way from the FLOATING effect, so later changes to the effect list do not
    /// change the answer.
    /// </summary>
    private bool? floating;
    public override bool isFloating()
    {
        if (!floating.HasValue)
        {
            floating = hasEffect(EffectType.FLOATING);
        }
        return floating.Value;
    }

    /// <summary>
    /// Name of the TimerEffect that, when it stops, sends the player to the tag's input next page.
    /// </summary>
    private const string EFFECT_INPUT = "inputnext";
    public const string EFFECT_NAME_SHUTTLE_GO = "shuttle_go";
    public const string EFFECT_NAME_SHUTTLE_COME = "shuttle_come";
    public const string EFFECT_NAME_BLINK = "blink";

    /// <summary>
    /// Dispatches on the effect that ended, testing the timers by type and name first. A "clicking"
    /// timer restores sprite 0 and starts a 300 ms "clickaction" timer. "clickaction" writes
    /// SetVars when there are any and then sets the click page. Audio end zooms back to scaleox,
    /// and the shuttle moves set frame 1 or 0 for onKeyProcessing. Always returns false.
    /// </summary>
    public bool onEffectStop(JEffect jeffect, string command)
    {
        Log.d(TAG, "effect_stopped  (jeffect=" + jeffect.getName() + ")");
        if (jeffect is TimerEffect && jeffect.getName().Equals("clicking"))
        {
            Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(0).getPath(), true, pageName, DateTime.Now, false, (sprite) =>
            {
                this.Image.sprite = sprite;
            });
            Singleton<EffectManager>.Instance.AddEffect<TimerEffect>(gameObject).Init("clickaction", 300).withListener(this);
        }
        else if (jeffect is TimerEffect && jeffect.getName().Equals("clickaction"))
        {
            List<SetVar> setvar_list = tagImage.getClickSetVars();
            if (setvar_list != null && setvar_list.Count > 0)
            {
                Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(0).getPath(), true, pageName, DateTime.Now, false, (sprite) =>
                {
                    this.Image.sprite = sprite;
                });

                if (setvar_list != null)
                {
                    foreach (SetVar setvar in setvar_list)
                    {
                        TagPlayer.getInstance().setVar(setvar.getVar(), setvar.getValue());
                    }
                }
            }
            else
            {
                Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(0).getPath(), true, pageName, DateTime.Now, false, (sprite) =>
                {
                    this.Image.sprite = sprite;
                });
                if (setvar_list != null)
                {
                    foreach (SetVar setvar in setvar_list)
                    {
                        TagPlayer.getInstance().setVar(setvar.getVar(), setvar.getValue2());
                    }
                }
            }
            if (tagImage.getClickPage() != null)
            {
                TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getClickPage().getPageid(), getToBeNext().Value));
            }
        }
        else if (jeffect is TimerEffect && jeffect.getName().Equals(EFFECT_INPUT))
        {
            if (tagImage.getInputNextPage() != null)
            {
                TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getInputNextPage(), true));
            }
        }
        else if (jeffect is AudioPlayDelayEffect)
        {
            if (hasEffect(EffectType.ZOOM_AUDIO))
            {
                Singleton<EffectManager>.Instance.RemoveEffect(gameObject, EffectType.ZOOM_AUDIO.getName());
                // Zooms back to the scale recorded at the first zoom click, undoing the 1.15 times
                // growth started by doClick or doToggle.
                Singleton<EffectManager>.Instance.AddEffect<MyZoomSimpleEffect>(gameObject).Init(EffectType.ZOOM_AUDIO.getName(), scaleox, false);
            }
        }
        else if (jeffect is MyZoomSimpleEffect)
        {
            if (!(jeffect as MyZoomSimpleEffect).isZoomIn())
            {
                Debug.Log("EFFECT STOP");

            }
        }
        else if (jeffect.hasName(EFFECT_NAME_SHUTTLE_GO))
        {
            print("EFFECT_NAME_SHUTTLE_GO end");
            Singleton<SpriteManager>.Instance.SetFrame(Image, 1, true);
        }
        else if (jeffect.hasName(EFFECT_NAME_SHUTTLE_COME))
        {
            print("EFFECT_NAME_SHUTTLE_COME end");
            Singleton<SpriteManager>.Instance.SetFrame(Image, 0, true);
        }
        return false;
    }

    public override string pickID()
    {
        if (tagImage == null)
        {
            return null;
        }
        return tagImage.getID();
    }

    public override string pickBindID()
    {
        if (tagImage == null)
        {
            return null;
        }
        return tagImage.getBindID();
    }

    /// <summary>
    /// Returns layer 0 when there is no tag or no layer, and otherwise truncates the layer number
    /// to int.
    /// </summary>
    public override int pickLayer()
    {
        if (tagImage == null || tagImage.getLayer() == null)
        {
            return 0;
        }
        return (int)tagImage.getLayer().getLayerNum();
    }
    public string pickInputMode()
    {
        if (tagImage == null)
        {
            return null;
        }
        return tagImage.getInputMode();
    }

    /// <summary>
    /// Only the first group entry counts, and isInGroup compares its name with Equals, so case must
    /// match exactly.
    /// </summary>
    public Group pickGroup()
    {
        if (tagImage == null)
        {
            return null;
        }
        return tagImage.getGroup(0);
    }
    public bool isInGroup(string groupName)
    {
        Group group = pickGroup();
        return group != null && group.getName() != null && group.getName().Equals(groupName);
    }
    /// <summary>
    /// Plays through an AudioPlayDelayEffect that reports to onEffectStop when it ends, which is
    /// where any ZOOM_AUDIO zoom is undone.
    /// </summary>
    public void play(AudioSource mplayer, string url)
    {
        Singleton<EffectManager>.Instance.AddEffect<AudioPlayDelayEffect>(gameObject).Init(url, mplayer, 0).withListener(this);
    }
}
