using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Static class with methods, that creates a menu and menuitems with submenus.
    /// </summary>
    public static class MenuCreator
    {
        /// <summary>
        /// Oriented to create a MenuItem equipped with defined header, command and control name.
        /// </summary>
        /// <param name="Header">string</param>
        /// <param name="Command">ICommand</param>
        /// <param name="Name">string</param>
        /// <returns>MenuItem</returns>
        public static MenuItem CreateMenuItem(string Header, ICommand Command, string Name)
        {
            // Name must be a valid WPF element name; an invalid one makes the setter throw.
            return new MenuItem()
            {
                Header = Header,
                Command = Command,
                Name = Name // устанавливается имя
            };
        }

        /// <summary>
        /// Oriented to add items above to MenuItem as submenu items.
        /// </summary>
        /// <param name="Master">MenuItem</param>
        /// <param name="Slave">List of elements to add</param>
        public static MenuItem AddMenuItem(MenuItem Master, List<UIElement> Slave)
        {
            MenuItem mi = Master; 

            // An element already parented elsewhere cannot be added and makes Items.Add throw.
            foreach (UIElement i in Slave)
            {
                mi.Items.Add(i);
            }

            // Returns the same item it was given, so calls can be chained.
            return mi;
        }
    }
}
