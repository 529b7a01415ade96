// Part of the Unity engine stand-in.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI element with a colour. The cross fades change color over Time (the engine tints the
    /// renderer instead and leaves color as it is).
    /// </summary>
    public class Graphic : UIBehaviour
    {
        internal static readonly List<Graphic> fading = new List<Graphic>();

        private Color fadeFrom;
        private Color fadeTarget;
        private double fadeStart;
        private float fadeDuration;

        public virtual Color color { get; set; } = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        /// <summary>Fades to targetColor over duration seconds; without useAlpha the alpha stays.</summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            Color target = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a);
            startFade(target, duration);
        }

        private void startFade(Color target, float duration)
        {
            fading.Remove(this);
            if (duration <= 0f)
            {
                color = target;
                return;
            }
            fadeFrom = color;
            fadeTarget = target;
            fadeStart = Time.timeAsDouble;
            fadeDuration = duration;
            fading.Add(this);
        }

        /// <summary>Called by the host once a frame.</summary>
        internal static void advanceFades()
        {
            foreach (Graphic g in fading.ToArray())
            {
                if (g.destroyed)
                {
                    fading.Remove(g);
                    continue;
                }
                float t = (float)((Time.timeAsDouble - g.fadeStart) / g.fadeDuration);
                g.color = Color.Lerp(g.fadeFrom, g.fadeTarget, t);
                if (t >= 1f)
                {
                    fading.Remove(g);
                }
            }
        }
    }
}
