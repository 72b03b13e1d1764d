/*
 * Provides a combo box that can size itself to its widest item: SetActualConstantWidth measures
 * each item's ToString text as FormattedText in the control's current font settings and sets Width
 * to that maximum plus 30.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace Zenravo.Common.UIControls
{
	public class AutoWidthComboBox : ComboBox
	{
		
		/// <summary>
		/// Метод, устанавливающий ширину комбо-фильтра в соответствии с
		/// шириной наиболее широкого его элемента  
		/// </summary>
		public void SetActualConstantWidth()
		{
			double maxWidth = 0;
			try
			{
				for(int i = 0;i < Items.Count; i++)
				{
					FormattedText text = new FormattedText(Items[i].ToString(),
					                                                CultureInfo.CurrentUICulture,FlowDirection,
					                                                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch),
					                                                FontSize,Foreground);
					if(text.Width > maxWidth)
						maxWidth = text.Width;
				}
				// Any exception, such as from a null item, leaves Width as it was; with no items
				// the width becomes 30.
				Width = maxWidth + 30;
			}
			catch
			{}
		}
		
		public AutoWidthComboBox() : base()
		{
			
		}		
	}
}
