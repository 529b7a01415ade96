// Stand-in for the sprite sheets: there is no sheet art, so frame 0 of an Image is the sprite it
// shows and every other frame (of each motion) is a placeholder sprite of the same art and name
// (frame 1 stands for the pressed look of a button). A sheet has FRAME_COUNT frames per motion.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Motion (row) and frame (column) of the sprite sheet shown by each Image.
/// </summary>
public class SpriteManager : Singleton<SpriteManager>
{
    public const int FRAME_COUNT = 2;

    private class Sheet
    {
        public Sprite sprite;                                                   // frame 0
        public int motion;
        public int frame;
        public Dictionary<(int, int), Sprite> cells = new Dictionary<(int, int), Sprite>();
    }

    private readonly Dictionary<Image, Sheet> sheets = new Dictionary<Image, Sheet>(ReferenceEqualityComparer.Instance);

    public void SetMotion(Image image, int motion)
    {
        sheetOf(image).motion = motion;
    }

    /// <summary>
    /// Sets the frame; with apply the Image shows it.
    /// </summary>
    public void SetFrame(Image image, int frame, bool apply)
    {
        Sheet sheet = sheetOf(image);
        sheet.frame = frame;
        if (apply)
        {
            image.sprite = GetFrameSprite(image, frame);
        }
    }

    public Sprite GetFrameSprite(Image image, int frame)
    {
        Sheet sheet = sheetOf(image);
        if (frame == 0 || sheet.sprite == null)
        {
            return sheet.sprite;
        }
        Sprite cell;
        if (!sheet.cells.TryGetValue((sheet.motion, frame), out cell))
        {
            cell = Sprite.Create(sheet.sprite.texture, sheet.sprite.rect, new Vector2(0.5f, 0.5f));
            cell.name = sheet.sprite.name;
            sheet.cells[(sheet.motion, frame)] = cell;
        }
        return cell;
    }

    public int GetFrame(Image image)
    {
        return sheetOf(image).frame;
    }

    /// <summary>
    /// The Image's sheet; an Image given other art than its sheet's frames starts a new sheet.
    /// </summary>
    private Sheet sheetOf(Image image)
    {
        Sheet sheet;
        if (!sheets.TryGetValue(image, out sheet))
        {
            foreach (Image gone in sheets.Keys.Where(k => k == null).ToList())
            {
                sheets.Remove(gone);
            }
            sheet = new Sheet();
            sheet.sprite = image.sprite;
            sheets[image] = sheet;
        }
        else if (!ReferenceEquals(image.sprite, sheet.sprite) && !sheet.cells.Values.Any(s => ReferenceEquals(s, image.sprite)))
        {
            sheet.sprite = image.sprite;
            sheet.cells.Clear();
        }
        return sheet;
    }
}
