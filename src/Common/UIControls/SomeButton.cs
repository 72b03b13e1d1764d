/*
 * A WPF button with a margin, a gradient background from ColorSelector, and a caption built as a
 * centred TextBlock from either given text or a DialogCloseResult. On its first SizeChanged it
 * fixes its own size once. It takes the laid-out size plus a small padding, raises that to the
 * minimums, and writes the result to both the Min and Max width and height.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// General button.
    /// </summary>
    public class SomeButton : Button
    {
        // this value is added by OS to the required height/width of the content inside
        private const double HEIGHT_INCREASE = 2;
        /// <summary>
        /// Padding added to the laid-out size, and the floor applied afterwards, in WPF
        /// device-independent units.
        /// </summary>
        private const double WIDTH_INCREASE = 10;
        private const double HEIGHT_MIN = 24;
        private const double WIDTH_MIN = 65; // this is required to see button cannot be less than
        /// <summary>
        /// Set on the first SizeChanged, so later size changes, including the one caused by pinning
        /// the size, do not adjust again.
        /// </summary>
        private bool SizeIncreased;

        public SomeButton()
        {
            Margin = new Thickness(5);
            HorizontalAlignment = HorizontalAlignment.Center;
            // The colours are read once here, so a later CommercialMode change does not repaint an
            // existing button. An angle of 90 runs the gradient from top to bottom.
            Background = new LinearGradientBrush(ColorSelector.ActualBackgroundColorTop, ColorSelector.ActualBackgroundColorBottom, 90);
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Adjusts the button size.
        /// </summary>
        public void AdjustSize(double HeightIncrease, double WidthIncrease)
        {
            var Width = WidthIncrease;
            var Height = HeightIncrease;

            // ActualWidth and ActualHeight are added only when they are not NaN; otherwise only
            // the padding goes into the minimum clamp.
            if (!double.IsNaN(ActualWidth))
            {
                Width += ActualWidth;
            }

            if (!double.IsNaN(ActualHeight))
            {
                Height += ActualHeight;
            }

            // Example: ActualWidth 40 and ActualHeight 20 give 50 and 22, which are raised to 65
            // and 24. ActualWidth 100 gives 110, which is kept.
            if (Width < WIDTH_MIN)
            {
                Width = WIDTH_MIN;
            }

            if (Height < HEIGHT_MIN)
            {
                Height = HEIGHT_MIN;
            }
            // Equal Min and Max values pin the size, so later content changes do not resize the
            // button.
            MinWidth = Width;
            MinHeight = Height;
            MaxWidth = Width;
            MaxHeight = Height;
        }
        public void AdjustSize()
        {
            AdjustSize(HEIGHT_INCREASE, WIDTH_INCREASE);
        }

        public void OnSizeChanged(object sender, SizeChangedEventArgs args)
        {
            // Without the flag, pinning the size raises SizeChanged again, and each pass would add
            // the padding once more.
            if (!SizeIncreased)
            {
                SizeIncreased = true;
                AdjustSize();
            }
        }

        public SomeButton(string Name, string Tip) : this()
        {
            var TextItem = new TextBlock
            {
                Text = Name,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // A non-empty Tip is set as the tooltip of the caption, not of the button itself.
            if (Tip != string.Empty)
            {
                TextItem.ToolTip = Tip;
            }
            Content = TextItem;
        }

        public SomeButton(string Name) : this()
        {
            var TextItem = new TextBlock
            {
                Text = Name,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            Content = TextItem;
        }

        public SomeButton(DialogCloseResult Target) : this(Target, string.Empty)
        {
        }

        /// <summary>
        /// Apply Enum values to fill name of the button and to set ToolTip
        /// </summary>
        /// <param name="Target">Dialog result the button stands for</param>
        public SomeButton(DialogCloseResult Target, string Tip) : this()
        {
            // Implementation
            var TextItem = new TextBlock();
            // OK also sets IsDefault so Enter triggers it, and Cancel sets IsCancel so Esc does.
            // Values with no case, such as None, leave the caption empty.
            switch (Target)
            {
                case DialogCloseResult.OK:
                    IsDefault = true;
                    TextItem.Text = Resource.Text(Resource.Key.Button_OK);
                    break;
                case DialogCloseResult.Cancel:
                    IsCancel = true;
                    TextItem.Text = Resource.Text(Resource.Key.Button_Cancel);
                    break;
                case DialogCloseResult.Yes:
                    TextItem.Text = Resource.Text(Resource.Key.Button_Yes);
                    break;
                case DialogCloseResult.No:
                    TextItem.Text = Resource.Text(Resource.Key.Button_No);
                    break;
                case DialogCloseResult.Close:
                    TextItem.Text = Resource.Text(Resource.Key.Button_Close);
                    break;
                // The three Browse values share one caption.
                case DialogCloseResult.BrowseDWG:
                case DialogCloseResult.BrowseCSV:
                case DialogCloseResult.BrowseXML:
                    TextItem.Text = Resource.Text(Resource.Key.Button_Browse);
                    break;
                case DialogCloseResult.Return:
                    TextItem.Text = Resource.Text(Resource.Key.Button_Return);
                    break;
            }
            TextItem.HorizontalAlignment = HorizontalAlignment.Center;
            TextItem.VerticalAlignment = VerticalAlignment.Center;
            if (Tip != string.Empty)
            {
                TextItem.ToolTip = Tip;
            }
            Content = TextItem;
        }
    }
}
