using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An image on a page: one or more image files (the second is the pressed or selected look), an
/// optional label drawn on it, and what a click does: play media, set variables (a toggle), go to
/// a page, possibly only while a condition holds.
/// </summary>
public class TagImage : Tag
{
    private List<ImagePath> imagePaths = new List<ImagePath>();
    private int? border;
    private string label;
    private List<string> clickMedias;
    private NextPage clickPage;
    private NextPage mediaNextPage;
    private List<SetVar> clickSetVars = new List<SetVar>();
    private Condition clickable;
    private string clickableError;
    private bool? selected;
    private List<Group> groups = new List<Group>();
    private int? angle;
    private string bindID;
    private string inputMode;
    private string inputNextPage;
    private Extension extension;
    private Msgbox msgbox;
    private Vector2 revisionPos;
    private bool etyArrow;

    /// <summary>
    /// The sound this image waits for before it shows, set by the page view.
    /// </summary>
    public TagSound PairSound { get; set; }

    /// <summary>
    /// Each path may hold alternatives as "normal.png|selected.png".
    /// </summary>
    public TagImage(params string[] paths)
    {
        foreach (string path in paths)
        {
            foreach (string part in path == null ? new string[] { null } : path.Split('|'))
            {
                imagePaths.Add(new ImagePath(part));
            }
        }
    }

    public override string getElementName()
    {
        return "image";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("path", imagePaths);
        base.writeAttributes(writer);
        writer.attribute("border", border);
        writer.attribute("label", label);
        writer.attribute("clickmedia", clickMedias);
        clickPage?.writeAttributes(writer, "clickpage");
        mediaNextPage?.writeAttributes(writer, "medianextpage");
        writer.attribute("clicksetvar", clickSetVars);
        writer.attribute("clickable", clickable);
        writer.attribute("clickableerror", clickableError);
        writer.attribute("selected", selected);
        writer.attribute("group", groups);
        writer.attribute("bindid", bindID);
        writer.attribute("extension", extension);
    }

    /// <summary>
    /// Null when there is no image i.
    /// </summary>
    public ImagePath getImagePath(int i)
    {
        return i < imagePaths.Count ? imagePaths[i] : null;
    }

    public List<ImagePath> getImagePaths()
    {
        return imagePaths;
    }

    public bool isValid(int i)
    {
        return !string.IsNullOrEmpty(getImagePath(i)?.getPath());
    }

    public void addImagePath(string path)
    {
        imagePaths.Add(new ImagePath(path));
    }

    public void setPosition(Position position)
    {
        this.position = position;
    }

    public TagImage withPosition(Position position)
    {
        this.position = position;
        return this;
    }

    public TagImage withPosition(int x, int y)
    {
        position = new Position(x, y);
        return this;
    }

    public void setDelay(int delay)
    {
        delay_start = delay;
    }

    public TagImage withDelay(int delay)
    {
        delay_start = delay;
        return this;
    }

    public void setLayer(int layerNum)
    {
        layer = new Layer(layerNum);
    }

    public TagImage withLayer(int layerNum)
    {
        layer = new Layer(layerNum);
        return this;
    }

    public TagImage addEffect(EffectType type, params string[] param)
    {
        putEffect(type, param);
        return this;
    }

    public TagImage withAlign(Halign halign, Valign valign)
    {
        align = new Align(halign, valign);
        return this;
    }

    /// <summary>
    /// Border width around the image in virtual units; 0 is none.
    /// </summary>
    public TagImage withBorder(int border)
    {
        this.border = border;
        return this;
    }

    public int getBorder()
    {
        return border ?? 0;
    }

    public void setLabel(string label)
    {
        this.label = label;
    }

    public TagImage withLabel(string label)
    {
        this.label = label;
        return this;
    }

    public string getLabel_Text()
    {
        return label;
    }

    /// <summary>
    /// The label's own offset inside the image; none is ever set, so 0: the label sits on the
    /// image's centre.
    /// </summary>
    public float getLabel_X()
    {
        return 0;
    }

    public float getLabel_Y()
    {
        return 0;
    }

    public Halign getLabelAlign_halign()
    {
        return getAlign_Halign();
    }

    public void setFont(int size, string color)
    {
        putFont(size, color, null, FontName.None);
    }

    public void setFont(int size, string color, string color2)
    {
        putFont(size, color, color2, FontName.None);
    }

    public void setFont(int size, string color, string color2, FontName fontName)
    {
        putFont(size, color, color2, fontName);
    }

    public TagImage withFont(int size, string color, string color2, FontName fontName)
    {
        putFont(size, color, color2, fontName);
        return this;
    }

    /// <summary>
    /// The label's font size, 0 when no font was set.
    /// </summary>
    public float getFont_Size()
    {
        return font == null ? 0 : font.getSize();
    }

    /// <summary>
    /// A sound url, text, or the marker "TRANSLATION" (then the click sound and the meaning
    /// follow).
    /// </summary>
    public void addClickMedia(string media)
    {
        if (clickMedias == null)
        {
            clickMedias = new List<string>();
        }
        clickMedias.Add(media);
    }

    public TagImage withClickMedia(string media)
    {
        addClickMedia(media);
        return this;
    }

    /// <summary>
    /// Null when no click media was added (the image then needs no button for it).
    /// </summary>
    public List<string> getClickMedias()
    {
        return clickMedias;
    }

    public int getClickMediaSize()
    {
        return clickMedias == null ? 0 : clickMedias.Count;
    }

    /// <summary>
    /// Null when there is no click media i.
    /// </summary>
    public string getClickMedia(int i)
    {
        return i < getClickMediaSize() ? clickMedias[i] : null;
    }

    public void setClickPage(NextPage clickPage)
    {
        this.clickPage = clickPage;
    }

    public TagImage withClickPage(string pageid)
    {
        clickPage = new NextPage(pageid);
        return this;
    }

    public NextPage getClickPage()
    {
        return clickPage;
    }

    /// <summary>
    /// The page to go to once the clicked media has played.
    /// </summary>
    public TagImage withMediaNextPage(string pageid)
    {
        mediaNextPage = new NextPage(pageid);
        return this;
    }

    public NextPage getMediaNextPage()
    {
        return mediaNextPage;
    }

    public void addClickSetvar(string var, string value)
    {
        clickSetVars.Add(new SetVar(var, value, null));
    }

    /// <summary>
    /// A toggle: turning it on sets value, turning it off again sets value2.
    /// </summary>
    public void addClickSetvar(string var, string value, string value2)
    {
        clickSetVars.Add(new SetVar(var, value, value2));
    }

    public List<SetVar> getClickSetVars()
    {
        return clickSetVars;
    }

    public void setClickable(Condition clickable)
    {
        this.clickable = clickable;
    }

    public void setClickable(string var, ConditionSign sign, string value)
    {
        clickable = new Condition(var, sign, value);
    }

    public Condition getClickable()
    {
        return clickable;
    }

    /// <summary>
    /// Shown when the image is clicked while its condition does not hold.
    /// </summary>
    public void setClickableError(string clickableError)
    {
        this.clickableError = clickableError;
    }

    public string getClickableError()
    {
        return clickableError;
    }

    /// <summary>
    /// Starts a toggle in its selected state (showing the second image).
    /// </summary>
    public void setSelected(bool selected)
    {
        this.selected = selected;
    }

    public bool getSelected()
    {
        return selected ?? false;
    }

    public void addGroup(Group group)
    {
        groups.Add(group);
    }

    /// <summary>
    /// Null when there is no group i.
    /// </summary>
    public Group getGroup(int i)
    {
        return i < groups.Count ? groups[i] : null;
    }

    public int? getAngle()
    {
        return angle;
    }

    public string getBindID()
    {
        return bindID;
    }

    /// <summary>
    /// Binds this image to the tag with that id: it moves along with it.
    /// </summary>
    public TagImage withBindID(string bindID)
    {
        this.bindID = bindID;
        return this;
    }

    public string getInputMode()
    {
        return inputMode;
    }

    public string getInputNextPage()
    {
        return inputNextPage;
    }

    public Extension getExtension()
    {
        return extension;
    }

    /// <summary>
    /// A recorder role (listen, start, play, ...), which the page wires into its AudioRecorder.
    /// </summary>
    public TagImage withExtension(Extension extension)
    {
        this.extension = extension;
        return this;
    }

    public Msgbox getMsgbox()
    {
        return msgbox;
    }

    /// <summary>
    /// Offset in screen units that the page view adds to the layout of some pages.
    /// </summary>
    public Vector2 getRevisionPos()
    {
        return revisionPos;
    }

    public void setRevisionPos(Vector2 revisionPos)
    {
        this.revisionPos = revisionPos;
    }

    /// <summary>
    /// Whether the etymology arrow is shown with this image (set by the page view).
    /// </summary>
    public bool getEtyArrow()
    {
        return etyArrow;
    }

    public void setEtyArrow(bool etyArrow)
    {
        this.etyArrow = etyArrow;
    }
}
