/*
 * Builds a UI text label for one TagText element of a page and wires its effects. Init sizes and
 * places the label, picks a font first by page name and then by the tag's font, and fills in one
 * ${name} variable from the TagPlayer. It then registers show, hide, slide, blink and move effects
 * with EffectManager and can add a rounded counter panel or a box behind the text. The tag and
 * page name stay stored until release clears them under lockObject. Until Init has run, or after
 * release, the tag, layer and ID getters return null or 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// As a JEffectListener, onEffectStop only logs the stopped effect and reports false for every
/// effect.
/// </summary>
internal class TagTextObject : TagObject, JEffectListener
{
    public const string TAG = "TagTextObj";

    /// <summary>
    /// Tag rendered by this object. It is null before Init and after release, and the getters below
    /// check for that.
    /// </summary>
    private TagText tagText;

    /// <summary>
    /// Init assigns one of these to Label.font, first by page name and then by the tag's font name,
    /// so a matching tag font replaces the page-name choice.
    /// </summary>
    public Font JalnanOTF;
    public Font NEXON_Lv1_Gothic_LOW_OTF_Bold;
    public Font NEX_ON_Lv1_Gothic_Low_OTFRegular;

    public override Tag getTag()
    {
        return tagText;
    }

    /// <summary>
    /// Base release runs first, then the tag and page name are dropped inside the same lock. After
    /// that getTag returns null and the pick methods fall back to their defaults.
    /// </summary>
    public override void release()
    {
        lock (lockObject)
        {
            base.release();

            this.tagText = null;
            this.pageName = null;
        }
    }

    private string pageName;
    private int partidx;

    /// <summary>
    /// SHUTTLE state is set only by Init. It holds the x/y offsets from effect params 1 and 2, the
    /// speed from param 3 (1 is passed as the fallback), and the origin captured from the
    /// transform.
    /// </summary>
    private bool isEffectShuttle;
    private float shuttle_ox;
    private float shuttle_oy;
    private Libs.SignedFloat shuttle_paramx;
    private Libs.SignedFloat shuttle_paramy;
    private float shuttle_speed;

    /// <summary>
    /// ROUNDED builds the word-counter panel. RED_BOX loads the first box texture, any other
    /// non-NONE value loads the second, and NONE adds nothing.
    /// </summary>
    public enum BG_TYPE
    {
        NONE,
        ROUNDED,
        RED_BOX,
        GREEN_BOX,
    }

    /// <summary>
    /// Overload with no explicit position, default(Color), part index 0, the tag's own font size
    /// and no background.
    /// </summary>
    public TagTextObject Init(TagText tagText, string pageName, System.DateTime pageStartTime)
    {
        return Init(tagText, pageName, pageStartTime, null, null, default, 0);
    }

    public TagTextObject Init(TagText tagText, string pageName, System.DateTime pageStartTime, float? px, float? py, Color jcolor, int partidx, float fontSize = 0, BG_TYPE textBG = BG_TYPE.NONE)
    {
        this.tagText = tagText;
        this.pageName = pageName;

        print("pageName : " + pageName);

        // Runs only when the position gives both width and height. The ContentSizeFitter is
        // removed so it cannot resize the fixed box. Each size is the max value, or 0 if that is
        // null. The top-left pivot makes the box extend right and down from its position.
        if (tagText.getPosition() != null && tagText.getPosition().getWidth() != null && tagText.getPosition().getHeight() != null)
        {
            Destroy(Label.GetComponent<ContentSizeFitter>());

            var rect = Label.GetComponent<RectTransform>();
            Vector2 sizeDelta = rect.sizeDelta;

            sizeDelta.x = tagText.getPosition().getWidth().getMax().GetValueOrDefault();
            sizeDelta.y = tagText.getPosition().getHeight().getMax().GetValueOrDefault();
            rect.sizeDelta = sizeDelta;
            rect.pivot = new Vector2(0, 1);
        }

        // Contains is case-sensitive. A page name matching both checks takes the first branch.
        if (pageName.Contains("prechecktest"))
        {
            Label.font = JalnanOTF;
        }
        else if (pageName.Contains("whatami") || pageName.Contains("onecut"))
        {
            Label.font = NEXON_Lv1_Gothic_LOW_OTF_Bold;
        }

        // The substituted text drives the word-bank and count checks and the label text. The Show
        // and Hide effects below get the raw getText value instead.
        var madeText = makeText(this.tagText.getText());
        var isWordBank = madeText.Contains("아는 단어") || madeText.StartsWith("나만의 스크랩에");
        var isCountText = madeText.StartsWith("Set");

        // Only the two listed font names change the font. Any other name keeps the page-name
        // choice or the label's existing font.
        if (this.tagText != null && this.tagText.getFont() != null)
        {
            switch (tagText.getFont().getFontName())
            {
                case FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular:
                    Label.font = NEX_ON_Lv1_Gothic_Low_OTFRegular;
                    break;

                case FontName.NEX_ON_Lv1_Gothic_Low_OTFBold:
                    Label.font = NEXON_Lv1_Gothic_LOW_OTF_Bold;
                    break;
            }
        }

        // An explicit fontSize above 0 overrides the tag's font size, and a tag with no font keeps
        // the label's own size; word-bank lines are always centred regardless of the tag's
        // alignment.
        setLabelFont(jcolor, fontSize > 0 ? fontSize : (this.tagText.getFont() == null ? Label.fontSize : getRealFontSize(this.tagText.getFont().getSize())), madeText,
            isWordBank ? Libs.Halign.CENTER : tagText.getAlign_Halign());

        this.partidx = partidx;

        // Position precedence: a word-bank line goes to (640, 50) and a "Set…" line to (640, 120).
        // An explicit px/py is used only when both are given, and otherwise the tag's virtual
        // location. With no position at all the transform stays where it is.
        if (isWordBank)
        {
            Util.SetLocalPosition(transform, 640f, 50f);
        }
        else if (isCountText)
        {
            Util.SetLocalPosition(transform, 640f, 120f);
        }
        else if (px != null && py != null)
        {
            Util.SetLocalPosition(transform, (float)px, (float)py);
        }
        else
        {
            if (tagText.getPosition() != null)
            {
                setVirtualLocation(tagText.getPosition().getX(), tagText.getPosition().getY());
            }
        }

        // A delay of 0 or less adds no effect.
        if (tagText.getDelay_Start() > 0)
        {
            EffectManager.Instance.AddEffect<ShowEffect>(this.gameObject).Init(tagText.getText(), tagText.getDelay_Start());
        }

        if (tagText.getDelay_End() > 0)
        {
            EffectManager.Instance.AddEffect<HidingEffect>(this.gameObject).Init(tagText.getText(), tagText.getDelay_End(), 100.0);
        }

        // The sliding effect is seeded from the current position, so it must come after the
        // positioning above.
        if (tagText.hasEffect(EffectType.SHOW_SLIDING))
        {
            EffectManager.Instance.AddEffect<ShowSlidingEffect>(this.gameObject).Init(Util.GetX(transform), Util.GetY(transform));
        }

        if (tagText.getEffectList() != null)
        {
            foreach (var e in tagText.getEffectList())
            {
                if (e.getName() != null)
                {
                    if (e.equals(EffectType.BLINK))
                    {
                        // BLINK reads fade-out, sustain and fade-in from params 1–3, with 30
                        // passed as the fallback for each.
                        int fadeOutTime = StringUtils.parseInt(e.getParam(1), 30);
                        int sustainTime = StringUtils.parseInt(e.getParam(2), 30);
                        int fadeInTime = StringUtils.parseInt(e.getParam(3), 30);
                        EffectManager.Instance.AddEffect<BlinkEffect>(this.gameObject)
                            .Init("blink", fadeOutTime, sustainTime, fadeInTime);
                    }

                    if (e.equals(EffectType.SHUTTLE))
                    {
                        isEffectShuttle = true;
                        shuttle_paramx = Libs.SignedFloat.parse(e.getParam(1));
                        shuttle_paramy = Libs.SignedFloat.parse(e.getParam(2));
                        shuttle_speed = StringUtils.parseInt(e.getParam(3), 1);
                    }

                    // MOVE_FROM moves the label to a start point derived from its current
                    // position, then MoveEffect carries it back to the saved spot (tempX, tempY).
                    if (e.equals(EffectType.MOVE_FROM))
                    {
                        Libs.SignedFloat paramx = Libs.SignedFloat.parse(e.getParam(1));
                        Libs.SignedFloat paramy = Libs.SignedFloat.parse(e.getParam(2));
                        int speed = StringUtils.parseInt(e.getParam(3), 1);
                        float delay = StringUtils.parseFlo(e.getParam(4), 0);

                        // If either offset fails to parse, no move is set up and the label stays
                        // in place.
                        if (paramx != null && paramy != null)
                        {
                            float startPositionX = paramx.caculate(Util.GetX(transform));
                            float startPositionY = paramy.caculate(Util.GetY(transform));

                            float tempX = Util.GetX(transform);
                            float tempY = Util.GetY(transform);

                            Util.SetX(transform, startPositionX);
                            Util.SetY(transform, startPositionY);

                            EffectManager.Instance.AddEffect<MoveEffect>(this.gameObject).Init("move_from", tempX, tempY, speed, delay);
                        }
                    }
                }

                // The shuttle origin is re-captured after every effect in the list. So a MOVE_FROM
                // listed after SHUTTLE makes the origin the displaced start point, not the final
                // position.
                if (isEffectShuttle)
                {
                    shuttle_ox = Util.GetX(transform);
                    shuttle_oy = Util.GetY(transform);
                }
            }
        }

        // The panel is built only when the tag has a font. Without one, a ROUNDED request adds
        // nothing and the label is kept.
        if (textBG == BG_TYPE.ROUNDED)
        {
            if (this.tagText.getFont() != null)
            {
                bool shown = false;
                // The two counters come from the comma-separated label text with non-digits
                // stripped. For example, "12 words, 30" gives myWordCounter "12" and
                // totalWordCounter 12 − 30 = "-18". Only myWordCounter is displayed.
                string[] list = this.Label.text.Split(",");
                print("LabelText : " + this.Label.text);

                string myWordCounter = "0", totalWordCounter = "0";

                if (list.Length > 0)
                {
                    myWordCounter = System.Text.RegularExpressions.Regex.Replace(list[0], @"[^\d]", "");
                }

                if (list.Length > 1)
                {
                    totalWordCounter = System.Text.RegularExpressions.Regex.Replace(list[1], @"[^\d]", "");
                    totalWordCounter = (int.Parse(myWordCounter) - int.Parse(totalWordCounter)).ToString();
                }


                // White sliced panel, 1280×195, placed 40 units below the object's origin.
                Image bg = Util.MakeComponent<Image>("text_bg", transform);
                bg.rectTransform.localPosition = new Vector3(0, -40, 0);
                bg.sprite = Resources.Load<Sprite>("images/ROUNDED_white_bg");
                bg.type = Image.Type.Sliced;
                bg.rectTransform.sizeDelta = new Vector2(1280, 195);

                Color col;
                // This colour is used for both the title and the value label.
                ColorUtility.TryParseHtmlString("#7663e6", out col);


                Text myLabel = Util.MakeComponent<Text>("all_sentent_title", transform);
                myLabel.color = col;
                myLabel.text = "전체 단어";
                myLabel.fontSize = 40;
                // shown is never set to true above, so the x offset here and below is 0.
                myLabel.rectTransform.localPosition = new Vector3((shown ? -200 : 0), 5, 0);
                myLabel.font = JalnanOTF;
                ContentSizeFitter csf_1 = myLabel.gameObject.AddComponent<ContentSizeFitter>();
                csf_1.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                csf_1.verticalFit = ContentSizeFitter.FitMode.PreferredSize;


                Image bg2 = Util.MakeComponent<Image>("all_sentent_bg", transform);
                bg2.rectTransform.localPosition = new Vector3((shown ? -200 : 0), -75, 0);
                bg2.sprite = Resources.Load<Sprite>("images/ROUNDED_roundBox");
                bg2.type = Image.Type.Sliced;
                bg2.rectTransform.sizeDelta = new Vector2(169, 83);


                // The value label sits at the same y (-75) as the round box, so the count appears
                // centred inside it.
                Text myLabel2 = Util.MakeComponent<Text>("all_sentent_value", transform);
                myLabel2.color = col;
                myLabel2.text = myWordCounter;
                myLabel2.fontSize = 40;
                myLabel2.rectTransform.localPosition = new Vector3((shown ? -200 : 0), -75, 0);
                myLabel2.font = JalnanOTF;
                myLabel2.alignment = TextAnchor.MiddleCenter;
                ContentSizeFitter csf_2 = myLabel2.gameObject.AddComponent<ContentSizeFitter>();
                csf_2.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                csf_2.verticalFit = ContentSizeFitter.FitMode.PreferredSize;

                // The original Label is destroyed, leaving only the panel objects as the visible
                // text.
                Destroy(this.Label.gameObject);
            }
        }
        else if (textBG != BG_TYPE.NONE)
        {
            // A 413×110 box is centred on the object. The label is raised 20 units and moved to
            // last sibling so UI draws it above the box.
            var rt = Util.MakeComponent<RawImage>("text_bg", transform);
            rt.rectTransform.localPosition = Vector3.zero;
            rt.texture = textBG == BG_TYPE.RED_BOX ? Resources.Load<Texture2D>("sys_images/etymology_puple") : Resources.Load<Texture2D>("sys_images/etymology_yellow");
            rt.rectTransform.sizeDelta = new Vector2(413, 110);

            var tempLabelPosition = Label.transform.localPosition;
            tempLabelPosition.y += 20;
            Label.transform.localPosition = tempLabelPosition;

            Label.transform.SetAsLastSibling();
        }

        return this;
    }

    /// <summary>
    /// Only the first ${…} is replaced. For "A ${x} B ${y}", only ${x} is substituted. A missing
    /// closing brace or an unknown variable returns the text unchanged.
    /// </summary>
    private string makeText(string text)
    {
        if (text == null)
        {
            return null;
        }

        int s = text.IndexOf("${");

        if (s < 0)
        {
            return text;
        }

        int e = text.IndexOf("}", s + 1);

        if (e < 0)
        {
            return text;
        }

        string left, middle, right;

        left = text.Substring(0, s);                                // "안녕 "
        middle = text.Substring(s + ("${".Length), e - (s + ("${".Length)));         // "user_name"
        right = text.Substring(e + "}".Length);                      // "님"

        // The TagPlayer singleton holds the variables. A null result means the placeholder text is
        // kept.
        string var = TagPlayer.getInstance().getVar(middle);

        if (var != null)
        {
            return left + var + right; // "안녕 " + "홍길동" + "님"
        }
        else
        {
            return text;
        }
    }

    public override string ToString()
    {
        if (tagText == null)
        {
            return null;
        }

        // Reports a font size of 0 when Label is null.
        return tagText.ToString() + ", fontsize=" + (Label == null ? 0 : Label.fontSize);
    }

    public override bool isFloating()
    {
        return (tagText != null) && tagText.hasEffect(EffectType.FLOATING);
    }

    /// <summary>
    /// Returns layer 0 when there is no tag or the tag has no layer.
    /// </summary>
    public override int pickLayer()
    {
        if (tagText == null || tagText.getLayer() == null)
        {
            return 0;
        }
        else
        {
            return tagText.getLayer().getLayerNum().Value;
        }
    }

    public override string pickID()
    {
        if (tagText == null)
        {
            return null;
        }
        else
        {
            return tagText.getID();
        }
    }

    /// <summary>
    /// Shuttle effect names only get an extra print. The return value is false for every effect.
    /// </summary>
    public bool onEffectStop(JEffect jeffect, string command)
    {
        Log.d("main", "effect_stopped  (jeffect=" + jeffect.getName() + ")");

        if (jeffect.hasName("shuttle_go"))
        {
            print("EFFECT_NAME_SHUTTLE_GO end");
        }
        else if (jeffect.hasName("shuttle_come"))
        {
            print("EFFECT_NAME_SHUTTLE_COME end");
        }

        return false;
    }
}
