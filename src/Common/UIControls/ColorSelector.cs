/*
 * Holds one application-wide pair of gradient colours, top and bottom, which the CommercialMode
 * setter switches between a commercial set and a free set.
 */
using System.Windows.Media;

namespace Zenravo.Common.UIControls
{
    public static class ColorSelector
    {
        private static bool commercialMode = false;
        private static Color commercialColorTop = Colors.Azure;
        private static Color commercialColorBottom = Colors.LightGray;
        private static Color freemodeColorTop = Colors.Lavender;
        private static Color freemodeColorBottom = Colors.Ivory;
        /// <summary>
        /// The pair starts on the free set, matching commercialMode being false, so the colours are
        /// consistent before any set.
        /// </summary>
        private static Color actualBackgroundColorTop = freemodeColorTop;
        private static Color actualBackgroundColorBottom = freemodeColorBottom;

        /// <summary>
        /// For Commercial applications set to True.
        /// </summary>
        public static bool CommercialMode
        {
            get { return commercialMode; }
            // Setting the property copies the chosen pair. Controls that already read the colours,
            // such as a constructed SomeButton, keep their old brush.
            set
            {
                commercialMode = value;
                if (commercialMode)
                {
                    actualBackgroundColorTop = commercialColorTop;
                    actualBackgroundColorBottom = commercialColorBottom;
                }
                else
                {
                    actualBackgroundColorTop = freemodeColorTop;
                    actualBackgroundColorBottom = freemodeColorBottom;
                }            
            }
        }

        public static Color ActualBackgroundColorTop { get { return actualBackgroundColorTop; } }

        public static Color ActualBackgroundColorBottom { get { return actualBackgroundColorBottom; } }
    }
}
