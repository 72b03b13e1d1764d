/*
 * Offers a combo box pre-filled with localized colour names and reports the chosen one as its
 * display text.
 */
using System.Windows;
using System.Windows.Controls;
namespace Zenravo.Common.UIControls
{
    public class ColorsComboBox : ComboBox
    {
        public ColorsComboBox()
            : base()
        {
            // Nine entries in fixed order: by layer, by block, then red, yellow, green, cyan,
            // blue, magenta and black, so an item's index identifies its colour.
            Items.Add(Resource.Text(Resource.Key.Color_ByLayer));
            Items.Add(Resource.Text(Resource.Key.Color_ByBlock));
            Items.Add(Resource.Text(Resource.Key.Color_Red));
            Items.Add(Resource.Text(Resource.Key.Color_Yellow));
            Items.Add(Resource.Text(Resource.Key.Color_Green));
            Items.Add(Resource.Text(Resource.Key.Color_Cyan));
            Items.Add(Resource.Text(Resource.Key.Color_Blue));
            Items.Add(Resource.Text(Resource.Key.Color_Magenta));
            Items.Add(Resource.Text(Resource.Key.Color_Black));
        }

        public string GetSelectedColor()
        {
            try
            {
                // With nothing selected SelectedItem is null, and the caught exception makes the
                // result empty text.
                return SelectedItem.ToString();
            }
            catch
            {
                return "";
            }
        }
    }
}
