using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Same as Button, but icon gives us some options
    /// </summary>
    public class IconButton : Button
    {
        // задание конфигурации пользовательской кнопки
        private double width = 24, height = 24;

        /// <summary>
        /// Parameterless ctor
        /// </summary>
        public IconButton()
        {
            Margin = new Thickness(5);
            HorizontalAlignment = HorizontalAlignment.Center;
            // The button is capped at the 24x24 icon size, so a longer text content is clipped
            // rather than widening the button.
            MaxHeight = height;
            MaxWidth = width;
        }

        /// <summary>
        /// Ctor but with parameters
        /// </summary>
        /// <param name="Icon"> BitmapImage image</param>
        /// <param name="Tip"> string tooltip for user</param>
        public IconButton(BitmapImage Icon, string Tip) : this() // кнопка с иконом который передаётся в конструктор
        {
            Content = new Image { Source = Icon, Width = width, Height = height, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };

            // An empty tip sets no tooltip at all, but a null tip is not empty and is assigned.
            if (Tip != string.Empty)
                ToolTip = Tip;
        }
    }
}
