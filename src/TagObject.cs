using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The view of one tag on the learn screen: a GameObject under ScreenLearn.LearnObjects with a Label.
/// Converts the 1000-unit virtual grid to the 1280x720 page frame (a plain scale: origin at the
/// top-left corner, y going down, as Util places it), builds the objects of each tag type, and keeps
/// the bind list of children that move along with it.
/// </summary>
public abstract class TagObject : MonoBehaviour
{
    protected readonly object lockObject = new object();

    public Text Label;

    // 0 = own page object, 1 = merged from an auto-pile page, 2 = carried over from the previous page
    private int type;

    // carried over, and the page it came from has not released it yet
    private bool leftOnOldPage;

    private readonly List<TagObject> bindList = new List<TagObject>();

    // a floating object rises this far into place, in this many seconds
    private const float FLOATING_RISE = 40f;
    private const float FLOATING_SECONDS = 0.3f;

    public abstract Tag getTag();

    /// <summary>
    /// Frees the view: the GameObject with its components and effects. A carried-over object stays
    /// in the list of the page it came from: that page's release leaves it to the page that took it
    /// over, whose release frees it.
    /// </summary>
    public virtual void release()
    {
        if (leftOnOldPage)
        {
            leftOnOldPage = false;
            return;
        }
        Destroy(gameObject);
    }

    public virtual bool isFloating()
    {
        return false;
    }

    public virtual int pickLayer()
    {
        return 0;
    }

    public virtual string pickID()
    {
        return null;
    }

    public virtual string pickBindID()
    {
        return null;
    }

    public virtual List<Effect> pickEffectList()
    {
        return getTag() == null ? null : getTag().getEffectList();
    }

    public virtual void loadResources()
    {
    }

    /// <summary>
    /// Stops the sound playing on this object, if any.
    /// </summary>
    public virtual void stopPlayer()
    {
        AudioSource player = GetComponent<AudioSource>();
        if (player != null)
        {
            player.Stop();
        }
    }

    public virtual void pausePlayer()
    {
        stopPlayer();
    }

    /// <summary>
    /// A floating object floats in: it starts a little below its place and rises to it.
    /// </summary>
    protected virtual void Floating(NextPageInfo nextPageInfo)
    {
        if (isFloating())
        {
            float x = Util.GetX(transform);
            float y = Util.GetY(transform);
            Util.SetY(transform, y + FLOATING_RISE);
            Singleton<EffectManager>.Instance.AddEffect<PagingEffect>(gameObject).Init("floating", x, y, FLOATING_SECONDS);
        }
    }

    public bool hasEffect(EffectType effectType)
    {
        List<Effect> effectList = pickEffectList();
        if (effectList != null)
        {
            foreach (Effect effect in effectList)
            {
                if (effect != null && effect.equals(effectType))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The bound children follow this object's moves while the effect runs.
    /// </summary>
    protected void triggerToBindList(JEffect jeffect)
    {
        if (bindList.Count > 0)
        {
            StartCoroutine(moveBindList(jeffect));
        }
    }

    private IEnumerator moveBindList(JEffect jeffect)
    {
        Vector3 last = transform.localPosition;
        bool running = true;
        while (running)
        {
            yield return null;
            running = Singleton<EffectManager>.Instance.GetEffectList(gameObject).Contains(jeffect);
            Vector3 delta = transform.localPosition - last;
            last = transform.localPosition;
            foreach (TagObject child in bindList)
            {
                if (child != null)
                {
                    child.transform.localPosition += delta;
                }
            }
        }
    }

    /// <summary>
    /// Label colour, size, text and alignment; the colour is used as given.
    /// </summary>
    protected void setLabelFont(Color color, float fontSize, string text, Halign halign)
    {
        Label.color = color;
        Label.fontSize = (int)Math.Round(fontSize);
        Label.text = text;
        int direction = halign.getDirection();
        Label.alignment = direction < 0 ? TextAnchor.MiddleLeft : (direction > 0 ? TextAnchor.MiddleRight : TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Also places the Label at real (x, y) and sets the font, unless the tag names its own font,
    /// which overrides the given one.
    /// </summary>
    protected void setLabelFont(float x, float y, Color color, float fontSize, string text, Halign halign, Font font)
    {
        setLabelFont(color, fontSize, text, halign);
        Label.transform.localPosition = new Vector3(x, y);
        TagFont tagFont = getTag() == null ? null : getTag().getFont();
        bool tagNamesFont = tagFont != null && tagFont.getFontName() != FontName.None;
        if (font != null && !tagNamesFont)
        {
            Label.font = font;
        }
    }

    protected void setVirtualLocation(float x, float y)
    {
        Util.SetLocalPosition(transform, getRealx(x), getRealy(y));
    }

    /// <summary>
    /// A plain scale (TagImageObject converts box sizes with it too): x across, y down.
    /// </summary>
    public static float getRealx(float x)
    {
        return x * AppConfig.getScreenWidth() / 1000f;
    }

    public static float getRealy(float y)
    {
        return y * AppConfig.getScreenHeight() / 1000f;
    }

    public static float getRealFontSize(float size)
    {
        return size * AppConfig.getScreenHeight() / 1000f;
    }

    public static float getRealBorder(int border)
    {
        return border * AppConfig.getScreenWidth() / 1000f;
    }

    /// <summary>
    /// The object for a tag, built and set up; null for a null tag and for tags without a view.
    /// </summary>
    public static TagObject makeInstance(Tag tag, string pageName, DateTime pageStartTime)
    {
        if (tag is TagImage)
        {
            return MakeTagObject<TagImageObject>().Init(tag as TagImage, pageName, pageStartTime);
        }
        if (tag is TagText)
        {
            return MakeTagObject<TagTextObject>().Init(tag as TagText, pageName, pageStartTime);
        }
        if (tag is TagConfig)
        {
            return MakeTagObject<TagConfigObject>().Init(tag as TagConfig);
        }
        if (tag is TagSound)
        {
            return MakeTagObject<TagSoundObject>().Init(tag as TagSound, pageName, pageStartTime);
        }
        if (tag is TagAutoNextPage)
        {
            return MakeTagObject<TagAutoNextPageObject>().Init(tag as TagAutoNextPage);
        }
        if (tag is TagMovie)
        {
            return MakeTagObject<TagMovieObject>().Init(tag as TagMovie);
        }
        if (tag is TagSetVar)
        {
            // A page's set-var has no view: it sets its variable as the page loads.
            TagPlayer.getInstance().setVar((tag as TagSetVar).getVar(), (tag as TagSetVar).getValue());
        }
        return null;
    }

    /// <summary>
    /// Builds T's object under ScreenLearn.LearnObjects, as its prefab would be: a Label text (with a
    /// ContentSizeFitter) and fonts; an image object also gets White (border), Image (with a sprite, a Shadow
    /// and a hidden good_job child) and Toggled (under its own parent). It stands at the centre until Init
    /// places it. Init is left to the caller.
    /// </summary>
    public static T MakeTagObject<T>() where T : TagObject
    {
        T obj = Util.MakeComponent<T>(typeof(T).Name, Screenton<ScreenLearn>.Instance.LearnObjects);
        obj.setVirtualLocation(500, 500);
        TagImageObject tio = obj as TagImageObject;
        if (tio != null)
        {
            tio.White = Util.MakeComponent<Image>("White", obj.transform);
            tio.White.gameObject.SetActive(false);
            tio.Image = Util.MakeComponent<Image>("Image", obj.transform);
            // the prefab's own sprite, kept where a page's image hides it (top_bar) and cleared where
            // it draws none (the etymology boxes)
            tio.Image.sprite = Scenegleton<ResManager>.Instance.systemWhite;
            tio.Image.gameObject.AddComponent<Shadow>();
            Util.MakeComponent<Image>("good_job", tio.Image.transform).gameObject.SetActive(false);
            // the toggled look covers the quiz item box (423x89), the only box its size is taken for
            RectTransform toggle = Util.MakeComponent<RectTransform>("Toggle", obj.transform);
            toggle.sizeDelta = new Vector2(423, 89);
            tio.Toggled = Util.MakeComponent<Image>("Toggled", toggle);
            tio.Toggled.gameObject.SetActive(false);
            tio.Pretendard_Regular = Resources.Load<Font>("Pretendard_Regular");
            tio.Pretendard_Light = Resources.Load<Font>("Pretendard_Light");
            tio.NEXON_Lv1_Gothic_OTF_Light = Resources.Load<Font>("NEXON_Lv1_Gothic_OTF_Light");
            tio.JalnanOTF = Resources.Load<Font>("JalnanOTF");
            tio.NEX_ON_Lv1_Gothic_Low_OTFRegular = Resources.Load<Font>("NEX_ON_Lv1_Gothic_Low_OTFRegular");
            tio.NEX_ON_Lv1_Gothic_Low_OTFBold = Resources.Load<Font>("NEX_ON_Lv1_Gothic_Low_OTFBold");
        }
        TagTextObject tto = obj as TagTextObject;
        if (tto != null)
        {
            tto.JalnanOTF = Resources.Load<Font>("JalnanOTF");
            tto.NEXON_Lv1_Gothic_LOW_OTF_Bold = Resources.Load<Font>("NEX_ON_Lv1_Gothic_Low_OTFBold");
            tto.NEX_ON_Lv1_Gothic_Low_OTFRegular = Resources.Load<Font>("NEX_ON_Lv1_Gothic_Low_OTFRegular");
        }
        obj.Label = Util.MakeComponent<Text>("Label", obj.transform);
        obj.Label.font = Resources.Load<Font>("NEX_ON_Lv1_Gothic_Low_OTFRegular");
        obj.Label.alignment = TextAnchor.MiddleCenter;
        ContentSizeFitter fitter = obj.Label.gameObject.AddComponent<ContentSizeFitter>();
        fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        return obj;
    }

    /// <summary>
    /// Type 2: another page took this object over (see release).
    /// </summary>
    public void setType(int type)
    {
        this.type = type;
        leftOnOldPage = type == 2;
    }

    /// <summary>
    /// Only the page's own objects are carried to the next page: not those merged from an auto-pile
    /// page nor those already carried in.
    /// </summary>
    public bool isValidType()
    {
        return type == 0;
    }

    /// <summary>
    /// False for an image whose first path is missing.
    /// </summary>
    public bool isValidPath()
    {
        TagImage tagImage = getTag() as TagImage;
        return tagImage == null || tagImage.isValid(0);
    }

    public bool isOutsideRight()
    {
        return Util.GetX(transform) > AppConfig.getScreenWidth();
    }

    public bool isOutsideLeft()
    {
        return Util.GetX(transform) < 0;
    }

    /// <summary>
    /// The engine draws the view every frame: nothing is left to draw here.
    /// </summary>
    public void drawSprite()
    {
    }

    /// <summary>
    /// Objects carried over from the previous page are already in place; the others float in.
    /// </summary>
    public void onAppear(NextPageInfo nextPageInfo)
    {
        if (type != 2)
        {
            Floating(nextPageInfo);
        }
    }

    /// <summary>
    /// A floating object carried to the next page is brought to the front, above that page's objects.
    /// </summary>
    public void onDisapear(NextPageInfo nextPageInfo)
    {
        transform.SetAsLastSibling();
    }

    public string getLabel()
    {
        return Label == null ? null : Label.text;
    }

    public void cleanBindList()
    {
        bindList.Clear();
    }

    public void addToBindList(TagObject child)
    {
        bindList.Add(child);
    }
}
