namespace Libs
{
    /// <summary>
    /// Direction of an alignment for layout: the element's centre lies at
    /// coordinate - direction * size / 2.
    /// </summary>
    public static class AlignDirection
    {
        /// <summary>
        /// LEFT is -1 (x is the left edge), CENTER 0, RIGHT +1 (x is the right edge).
        /// </summary>
        public static int getDirection(this Halign halign)
        {
            switch (halign)
            {
                case Halign.LEFT:
                    return -1;
                case Halign.RIGHT:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// MIDDLE, the only vertical alignment, is centred.
        /// </summary>
        public static int getDirection(this Valign valign)
        {
            return 0;
        }
    }
}
