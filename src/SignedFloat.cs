using System.Globalization;

namespace Libs
{
    /// <summary>
    /// A coordinate or scale of an effect: "+n" / "-n" relative to a base, "n" absolute.
    /// </summary>
    public class SignedFloat
    {
        private readonly float value;
        private readonly bool signed;

        private SignedFloat(float value, bool signed)
        {
            this.value = value;
            this.signed = signed;
        }

        /// <summary>
        /// null when text is missing or not a number.
        /// </summary>
        public static SignedFloat parse(string text)
        {
            if (text == null)
            {
                return null;
            }
            text = text.Trim();
            float v;
            if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                return null;
            }
            return new SignedFloat(v, text.StartsWith("+") || text.StartsWith("-"));
        }

        /// <summary>
        /// The move from current to target, as a relative value.
        /// </summary>
        public static SignedFloat parse(float target, float current)
        {
            return new SignedFloat(target - current, true);
        }

        public float caculate(float baseValue)
        {
            return signed ? baseValue + value : value;
        }

        public override string ToString()
        {
            string s = value.ToString(CultureInfo.InvariantCulture);
            return signed && value >= 0 ? "+" + s : s;
        }
    }
}
