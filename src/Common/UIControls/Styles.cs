/*
 * Holds shared UI style values: a changeable font size and a rounded-top tab border, built anew on
 * every read.
 */
using System.Windows.Controls;
using System.Windows;

namespace Zenravo.Common.UIControls
{
    public static class Styles
    {
        public static double FontSize = 12;
        public static Border TabItemBorder { get { return new Border() { CornerRadius = new CornerRadius(10, 10, 0, 0), BorderThickness = new Thickness(1) }; } }
    }//end of class
}
