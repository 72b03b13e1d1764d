using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Grid with preparations to building columns and rows
    /// </summary>
    public class ConfiguredGrid : Grid
    {
        /// <summary>
        /// Ctor with parameters
        /// </summary>
        /// <param name="ColumnsCount">integer, number of columns</param>
        /// <param name="RowCount">integer, number of rows</param>
        public ConfiguredGrid(int ColumnsCount, int RowCount)
        {
            // конфигурация грида под указанное кол-во столбцов
            Margin = new Thickness(5);
            ColumnDefinition columnDefinition;
            for (int i = 0; i < ColumnsCount; i++)
            {
                // Every column gets an equal star share, so the grid's width is split evenly
                // whatever the content.
                columnDefinition = new ColumnDefinition(); columnDefinition.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinitions.Add(columnDefinition);
            }

            // конфигурация грида под указанное кол-во строк
            RowDefinition rowDefinition;
            for (int i = 0; i < RowCount; i++)
            {
                // Every row gets an equal star share; use SetRowHeight to give one row a fixed or
                // Auto height.
                rowDefinition = new RowDefinition(); rowDefinition.Height = new GridLength(1,GridUnitType.Star);
                RowDefinitions.Add(rowDefinition);
            }
        }
        /// <summary>
        /// Filling element to Grid. Target element - to add, also, its column and row numbers to assign.
        /// </summary>
        /// <param name="element">UIElement object</param>
        /// <param name="column">Column number, where object will be placed</param>
        /// <param name="row">Row number, where object will be placed</param>
        public void Fill(UIElement element, int column, int row)
        {
            // The element is added first and then positioned; indexes beyond the defined rows or
            // columns are clamped by WPF to the last one.
            Children.Add(element);
            SetRow(element, row);
            SetColumn(element, column);
        }

        /// <summary>
        /// Take a requested size of row index.
        /// </summary>
        /// <param name="RowIndex">integer, index of Row</param>
        /// <param name="SuggestedHeight">requested size</param>
        public void SetRowHeight(int RowIndex, GridLength SuggestedHeight)
        {
            // Only an upper bound is checked, so a negative index still throws from the collection
            // indexer.
            if (RowDefinitions != null && RowIndex < RowDefinitions.Count)
            {
                RowDefinitions[RowIndex].Height = SuggestedHeight;
            }
        }

        /// <summary>
        /// Freezing Row height, specified by index.
        /// </summary>
        /// <param name="RowIndex">integer</param>
        public void FreezeRowHeight(int RowIndex)
        {
            if (RowDefinitions != null && RowIndex < RowDefinitions.Count)
            {
                // ActualHeight is zero until the grid has been laid out, so calling this before
                // the first layout pins the row at zero height.
                RowDefinitions[RowIndex].MinHeight = RowDefinitions[RowIndex].ActualHeight;
                RowDefinitions[RowIndex].MaxHeight = RowDefinitions[RowIndex].ActualHeight;
            }
        }

        /// <summary>
        /// Returns an actual height of row.
        /// </summary>
        /// <param name="RowIndex">integer, index of Row</param>
        /// <returns>double</returns>
        public double GetRowActualHeight(int RowIndex)
        {
            // NaN, not zero, marks an index past the last row, so callers can tell it apart from a
            // collapsed row.
            double result = double.NaN;
            if (RowDefinitions != null && RowIndex < RowDefinitions.Count)
            {
                result = RowDefinitions[RowIndex].ActualHeight;
            }
            return result;
        }

        /// <summary>
        /// Returns an actual width of column.
        /// </summary>
        /// <param name="ColumnIndex">int</param>
        /// <returns>double</returns>
        public double GetColumnActualWidth(int ColumnIndex)
        {
            // NaN marks an index past the last column; a negative index still throws.
            double result = double.NaN;
            if (ColumnDefinitions != null && ColumnIndex < ColumnDefinitions.Count)
            {
                result = ColumnDefinitions[ColumnIndex].ActualWidth;
            }
            return result;
        }

        /// <summary>
        /// Set the width of column, specified by index.
        /// </summary>
        /// <param name="ColumnIndex">int</param>
        /// <param name="SuggestedWidth">GridLength value</param>
        public void SetColumnWidth(int ColumnIndex, GridLength SuggestedWidth)
        {
            if (ColumnDefinitions != null && ColumnIndex < ColumnDefinitions.Count)
            {
                ColumnDefinitions[ColumnIndex].Width = SuggestedWidth;
            }
        }

        /// <summary>
        /// Returns a column width by index.
        /// </summary>
        /// <param name="ColumnIndex">int</param>
        /// <returns>GridLength or null</returns>
        public GridLength? GetColumnWidth(int ColumnIndex)
        {
            // Null marks an index past the last column, because GridLength has no spare value to
            // signal it.
            GridLength? result = null;
            if (ColumnDefinitions != null && ColumnIndex < ColumnDefinitions.Count)
            {
                result = ColumnDefinitions[ColumnIndex].Width;
            }
            return result;
        }
    }

    /// <summary>
    /// Grid that arranges elements from left to right.
    /// </summary>
    public class HorizontalPanel : Grid // грид, который выполняет функцию панели, выстраивающей элементы по горизонтали
    {
        /// <summary>
        /// Filling element into panel. Target element, also, its column number to assign.
        /// </summary>
        /// <param name="element">UIElement object</param>
        /// <param name="column">Column number, where object will be placed</param>
        public void Fill(UIElement element, int column)
        {
            Children.Add(element);
            // The panel has exactly one row, so every element goes in row 0 and only the column
            // varies.
            SetRow(element, 0);
            SetColumn(element, column);
        }

        /// <summary>
        /// Ctor with parameter
        /// </summary>
        /// <param name="quantity">Number of columns to prepare.</param>
        public HorizontalPanel(int quantity)
        {
            // задание кол-ва колонок и строки
            ColumnDefinition[] columnDefinitions = new ColumnDefinition[quantity];
            HorizontalAlignment = HorizontalAlignment.Stretch;
            Margin = new Thickness(5);
            // The single row is Auto, so the panel is as tall as its tallest element.
            RowDefinition rowDefinition = new RowDefinition(); rowDefinition.Height = GridLength.Auto;
            RowDefinitions.Add(rowDefinition);

            for (int i = 0; i < quantity; i++)
            {
                // Columns share the width equally, e.g. three columns each take a third.
                columnDefinitions[i] = new ColumnDefinition(); columnDefinitions[i].Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinitions.Add(columnDefinitions[i]);
            }
        }
    }

    /// <summary>
    /// Grid that arranges elements from top to bottom.
    /// </summary>
    public class VerticalPanel : Grid // грид, который выполняет функцию панели, выстраивающей элементы по вертикали
    {
        /// <summary>
        /// Filling element into panel. Target element, also, its row number to assign.
        /// </summary>
        /// <param name="element">UIElement object</param>
        /// <param name="row">Row number, where object will be placed</param>
        public void Fill(UIElement element, int row)
        {
            Children.Add(element);
            // The panel has exactly one column, so every element goes in column 0 and only the row
            // varies.
            SetRow(element, row);
            SetColumn(element, 0);
        }

        /// <summary>
        /// Ctor with parameter
        /// </summary>
        /// <param name="quantity">Number of rows to prepare.</param>
        public VerticalPanel(int quantity)
        {
            // задание кол-ва строк и колонки
            RowDefinition[] rowDefinitions = new RowDefinition[quantity];
            HorizontalAlignment = HorizontalAlignment.Stretch;
            Margin = new Thickness(5);
            // The single column is Auto, so the panel is as wide as its widest element despite the
            // Stretch alignment.
            ColumnDefinition columnDefinition = new ColumnDefinition(); columnDefinition.Width = GridLength.Auto;
            ColumnDefinitions.Add(columnDefinition);


            for (int i = 0; i < quantity; i++)
            {
                // Auto rows make each row as tall as its content, so the panel stacks elements
                // tightly from the top.
                rowDefinitions[i] = new RowDefinition(); rowDefinitions[i].Height = GridLength.Auto;
                RowDefinitions.Add(rowDefinitions[i]);
            }

        }
    }

    /// <summary>
    /// StackPanel with OK and Cancel buttons prepared.
    /// </summary>
    public class OK_Cancel_ButtonPanel : StackPanel // StackPanel для окон диалогов с кнопкой отмены и ОК
    {
        /// <summary>
        /// OK button
        /// </summary>
        public SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty);
        /// <summary>
        /// Cancel button
        /// </summary>
        public SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);
        // конструктор StackPanel
        public OK_Cancel_ButtonPanel()
        {
            Orientation = Orientation.Horizontal;
            HorizontalAlignment = HorizontalAlignment.Center;
            Margin = new Thickness(5);
            // Children are added in order, so OK always appears left of Cancel.
            Children.Add(btnOK);
            Children.Add(btnCancel);
        }
    }

    // моя вариация на тему TextBox как интерфейсного элемента
    /// <summary>
    /// Standard textbox, prepared.
    /// </summary>
    public class InputTextBox : Grid
    {
        private System.Windows.Controls.Label label = new System.Windows.Controls.Label();
        private System.Windows.Controls.TextBox textBox = new System.Windows.Controls.TextBox();

        /// <summary>
        /// Setting focus to textbox.
        /// </summary>
        public void SetFocus()
        {
            textBox.Focus();
        }
        /// <summary>
        /// Set the header and attach it to Content property.
        /// </summary>
        /// <param name="Header">string header</param>
        public void SetHeader(string Header)
        {
            label.Content = Header;
        }
        /// <summary>
        /// Method comprizes a text setting methods with max and min width parameters.
        /// </summary>
        /// <param name="header">header</param>
        /// <param name="startvalue">text content</param>
        /// <param name="maxwidth">width</param>
        public void SetValues(string header, string startvalue, double maxwidth)
        {
            SetHeader(header);
            // The label hugs the left edge and the text box the right edge of the row.
            label.HorizontalAlignment = HorizontalAlignment.Left;
            textBox.Text = startvalue;
            textBox.HorizontalAlignment = HorizontalAlignment.Right;
            textBox.MaxWidth = maxwidth;
            // Equal min and max widths fix the text box at exactly maxwidth.
            textBox.MinWidth = maxwidth;
        }

        /// <summary>
        /// Enable/Disable textbox
        /// </summary>
        /// <param name="toggle">Nullable boolean</param>
        public void Enable(bool? toggle)    // переключатель состояния поля
        {
            // Null counts as disabled, same as false.
            if (toggle == true)
            {
                textBox.IsEnabled = true;
            }
            else
            { 
                textBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns current content from textbox.
        /// </summary>
        public string GetText
        {
            get
            {
                // Never returns null, so callers can compare or trim the result directly.
                if (textBox.Text == null)
                    return string.Empty;
                else
                    return textBox.Text;
            }
        }

        /// <summary>
        /// Assigns new content to textbox.
        /// </summary>
        /// <param name="Text">New content</param>
        public void SetText(string Text)
        {
            textBox.Text = Text;
        }

        /// <summary>
        /// Ctor with parameters
        /// </summary>
        /// <param name="header">string header</param>
        /// <param name="startvalue">starting text content</param>
        /// <param name="maxwidth">width</param>
        public InputTextBox(string header, string startvalue, double maxwidth) // конструктор
        {
            // начальные свойства 
            HorizontalAlignment = HorizontalAlignment.Stretch;
            Margin = new Thickness(3);

            // Values are set before the grid and children exist; this works because both controls
            // were created as fields.
            SetValues(header, startvalue, maxwidth);

            // конфигурация грида под одну строку
            RowDefinition rowDefinition = new RowDefinition();
            rowDefinition.Height = GridLength.Auto;
            RowDefinitions.Add(rowDefinition);

            // конфигурация грида под указанное кол-во столбцов
            ColumnDefinition columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(0, GridUnitType.Auto);
            ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            // The second column's star weight is maxwidth, but as the only star column it simply
            // takes all remaining width.
            columnDefinition.Width = new GridLength(maxwidth, GridUnitType.Star);
            ColumnDefinitions.Add(columnDefinition);

            Children.Add(label);
            SetRow(label, 0);
            SetColumn(label, 0);
            Children.Add(textBox);
            SetRow(textBox, 0);
            SetColumn(textBox, 1);

            // присоединить ссылку на внутренний объект к внешнему событию по мере надобности
            textBox.TextChanged += OnTextChanged;
            // Subscribing the own empty handler means TextBoxContentChanged is never null, so
            // OnTextChanged can raise it without a null check.
            TextBoxContentChanged += OnTextBoxContentChanged;
        }

        /// <summary>
        /// TextBoxContentChange event.
        /// </summary>
        public event System.Windows.RoutedEventHandler TextBoxContentChanged;
        /// <summary>
        /// Method that can operates with event inside this class.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="args">RoutedEventArgs event arguments</param>
        public void OnTextChanged(object sender, RoutedEventArgs args)
        {
            // The sender passed on is the inner TextBox, not this control.
            TextBoxContentChanged(sender, args);
        }

        /// <summary>
        /// Event implementing
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="args">RoutedEventArgs event arguments</param>
        public void OnTextBoxContentChanged(object sender, RoutedEventArgs args)
        {

        }
    }

    // моя вариация на тему полноценного списка listbox с плашкой заголовка
    /// <summary>
    /// Custom list view with header
    /// </summary>
    public class FramedListBox : GroupBox
    {
        /// <summary>
        /// Set selected index from list.
        /// </summary>
        /// <param name="Index">int index</param>
        public void SetSelectedIndex(int Index)
        {
            int prev = -1; // make a previous index as a storage
            // An out-of-range index is caught and the previous selection restored, so a bad index
            // leaves the selection unchanged.
            try
            {
                prev = listBox.SelectedIndex;
                listBox.SelectedIndex = Index;
            }
            catch { listBox.SelectedIndex = prev; } // rollback to previous selected item, if requested one is outside of bounds
            
        }
        /// <summary>
        /// Returns a selected index
        /// </summary>
        public int GetSelectedIndex
        {
            get
            {
                return listBox.SelectedIndex;
            }
        }
        /// <summary>
        /// returns selected listbox item
        /// </summary>
        public object GetSelectedItem
        {
            get
            {
                return listBox.SelectedItem;
            }
        }
        /// <summary>
        /// returns multiple selected listbox items
        /// </summary>
        public object GetSelectedItems
        {
            get
            {
                // The result is the ListBox's live SelectedItems collection, typed as object.
                return listBox.SelectedItems;
            }
        }
        /// <summary>
        /// Filling the list with its content.
        /// </summary>
        /// <param name="valueList">List of Strings</param>
        public void Fill(List <string> valueList)
        {
            // Begin/EndInit wrap the refill so the list is rebuilt as one batch; old items are
            // cleared first, so Fill replaces rather than appends.
            listBox.BeginInit();
            listBox.Items.Clear();
            foreach (string i in valueList)
            {
                listBox.Items.Add(i);
            }
            listBox.EndInit();
        }
        /// <summary>
        /// Main part of this class - the listbox itself
        /// </summary>
        public ListBox listBox = new ListBox();

        /// <summary>
        /// Ctor with parameters.
        /// </summary>
        /// <param name="BoxHeader">GroupBox header</param>
        /// <param name="Mode">SelectionMode - singe or multiple choice</param>
        public FramedListBox(string BoxHeader, SelectionMode Mode)
        {
            listBox.SelectionMode = Mode;
            listBox.Margin = new Thickness(5);
            Header = BoxHeader;
            Content = listBox;
            Margin = new Thickness(5);
        }
    }

    /// <summary>
    /// Button choice for FramedRadioButton.SetBind
    /// </summary>
    public enum enumButtons
    {
        /// <summary>
        /// All buttons
        /// </summary>
        None = -1
    }

    // моя вариация на тему радиокнопки
    /// <summary>
    /// RadioButton control
    /// </summary>
    public class FramedRadioButton : GroupBox
    {
        /// <summary>
        /// Radiobutton collection
        /// </summary>
        private RadioButton[] radioButtons = new RadioButton[] { };
        /// <summary>
        /// Signals 'how many RadioButtons was created' by user
        /// </summary>
        public int RadioButtonCount
        {
            get
            {
                // Reports zero rather than throwing if the array was never set.
                int length = 0;
                if (radioButtons != null)
                {
                    length = radioButtons.Length;
                }

                return length;
            }
        }

        /// <summary>
        /// Asks specified radiobutton to return reference to pick-up
        /// </summary>
        /// <param name="Index">int</param>
        public RadioButton GetRadioButton(int Index)
        {
            // An out-of-range index returns a new detached radio button rather than throwing, so
            // changes to it affect nothing on screen.
            RadioButton button = new RadioButton();
            if (radioButtons != null && radioButtons.Length > Index)
            {
                button = radioButtons[Index];
            }
            return button;
        }

        /// <summary>
        /// Short storage with chosen radiobutton green index
        /// </summary>
        public static readonly DependencyProperty ActualSelectedRadioButtonIndexProperty = 
            DependencyProperty.Register("ActualSelectedRadioButtonIndex", typeof (int), typeof(FramedRadioButton));

        /// <summary>
        /// To get it.
        /// </summary>
        public int ActualSelectedRadioButtonIndex
        {
            get
            { return (int)GetValue(ActualSelectedRadioButtonIndexProperty); }
            set { SetValue(ActualSelectedRadioButtonIndexProperty, value); }
        }

        /// <summary>
        /// Asks radiobutton, which one is IsChecked == true
        /// </summary>
        public int GetSelectedIndex
        {
            get
            {
                int index = -1;
                // The loop runs to the end, so if more than one button is checked the last one
                // wins; -1 means none is checked.
                for (int i = 0; i < radioButtons.Length; i++)
                {
                    bool? bl = radioButtons[i].IsChecked;
                    if (bl == true)
                    {
                        index = i;
                    }
                }
                return index;
            }
        }

        /// <summary>
        /// Returns selected item name.
        /// </summary>
        public string GetSelectedName
        {
            get
            {
                // Returns the empty string when nothing is checked or the checked button has no
                // content.
                string name = string.Empty;
                for (int i = 0; i < radioButtons.Length; i++)
                {
                    bool? bl = radioButtons[i].IsChecked;
                    if (bl == true)
                    {
                        object t = radioButtons[i].Content;
                        if (t == null)
                            name = string.Empty;
                        else
                        {
                            name = t.ToString();
                            if (name == null)
                                name = string.Empty;
                        }
                    }
                }
                return name;
            }
        }

        /// <summary>
        /// Setting radiobuton of specified index. int value
        /// </summary>
        /// <param name="Index">int</param>
        public void SetSelectedIndex(int Index)
        {
            // All buttons are cleared first, so an out-of-range index leaves none checked while
            // ActualSelectedRadioButtonIndex keeps its old value.
            for (int i = 0; i < radioButtons.Length; i++)
            {
                radioButtons[i].IsChecked = false;
            }

            if (Index < radioButtons.Length && Index >= 0)
            {
                radioButtons[Index].IsChecked = true;
                ActualSelectedRadioButtonIndex = Index;
            }
        }

        /// <summary>
        /// Enables a single radiobutton by its index.
        /// </summary>
        /// <param name="Index">int</param>
        public void Enable(int Index)
        {
            if (Index < radioButtons.Length && Index >= 0)
            {
                radioButtons[Index].IsEnabled = true;
            }
        }

        /// <summary>
        /// Enables all radiobuttons.
        /// </summary>
        public void EnableAll()
        {
            foreach (RadioButton i in radioButtons) 
                i.IsEnabled = true;
        }

        /// <summary>
        /// Disables all radiobuttons.
        /// </summary>
        public void DisableAll()
        {
            foreach (RadioButton i in radioButtons)
            {
                i.IsEnabled = false;
                // Disabling also unchecks, so a disabled group never reports a selection.
                i.IsChecked = false;
            }

            ActualSelectedRadioButtonIndex = -1;
        }

        /// <summary>
        /// Disables radiobutton, specified by Index.
        /// </summary>
        /// <param name="Index">int</param>
        public void Disable(int Index)
        {
            if (Index < radioButtons.Length && Index >= 0)
            {
                radioButtons[Index].IsEnabled = false;
            }
        }

        /// <summary>
        /// Pins down a pick-up, if it has been disabled, and revert to a not enabled, if it was enabled.
        /// </summary>
        public void CheckSelectAccordance()
        {
            bool Actual = true; // признак действительности флажка

            for (int i = 0; i < radioButtons.Length; i++)
            {
                // кнопка заблокирована, но выбрана
                if ((!radioButtons[i].IsEnabled) && (radioButtons[i].IsChecked != false))
                {
                    Actual = false; // даёт сигнал, что флажок не актуален и требуется переопределение

                    // проход по условиям и перестановка флажка
                    int l = i + 1; radioButtons[i].IsChecked = false;
                    for (; l < radioButtons.Length; l++)
                    {
                        if (radioButtons[l].IsEnabled == true)
                        {
                            radioButtons[l].IsChecked = true;
                            // Setting l past the end stops the inner loop after the first enabled
                            // button is found.
                            l = radioButtons.Length;
                            Actual = true;
                        }
                    }
                }
            }

            // если замена флажка не нашлась, указатель => -1
            if (!Actual)
            {
                // ActualSelectedRadioButtonIndex is only reset when no replacement was found; when
                // one was, it is not updated to the new index.
                ActualSelectedRadioButtonIndex = -1;
            }
        }

        /// <summary>
        /// Event: SelectedIndexChanged event
        /// </summary>
        public event RoutedEventHandler SelectedIndexChanged;

        /// <summary>
        /// Instantiation of method, which will operate SelectedIndexChanged event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="args">RoutedEventArgs</param>
        public void OnAnyButtonChecked(object sender, RoutedEventArgs args)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(sender, args);
        }

        /// <summary>
        /// Event: AnyRadioButtonClick event
        /// </summary>
        public event RoutedEventHandler AnyRadioButtonClick;

        /// <summary>
        /// Instantiation of method, which will operate AnyRadioButtonClick event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="args">RoutedEventArgs</param>
        public void OnClick(object sender, RoutedEventArgs args)
        {
            if (AnyRadioButtonClick != null)
                AnyRadioButtonClick(sender, args);
        }
        /// <summary>
        /// Stores the index of the checked radiobutton after any click.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="args">RoutedEventArgs</param>
        public void OnAnyRadioButtonClick(object sender, RoutedEventArgs args)
        {
            // Recomputed from IsChecked after every click so the stored index follows the user's
            // choice.
            ActualSelectedRadioButtonIndex = GetSelectedIndex;
        }

        /// <summary>
        /// Ctor with parameters
        /// </summary>
        /// <param name="boxheader">Header for box</param>
        /// <param name="names">Names of items in string array. Every one string named, sets radiobutton count.</param>
        /// <param name="selectedbutton">Selectable item; index</param>
        /// <param name="GroupName">Group name; adequate to GroupName property of item</param>
        /// <param name="Arrange">Whether to place the radiobuttons into the box</param>
        public FramedRadioButton(string boxheader, string[] names, int selectedbutton, string GroupName, bool Arrange) // конструктор
        {
            // -1 stands for no selection; it stays so if selectedbutton matches no index.
            ActualSelectedRadioButtonIndex = -1;

            VerticalPanel vstack = new VerticalPanel(names.Length); // фрейм поместит фактический стек 
            // The array is resized to one slot per name, so the name count fixes the button count.
            Array.Resize(ref radioButtons, names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                radioButtons[i] = new RadioButton();            // радиокнопка создаётся конструктором
                radioButtons[i].Content = names[i];          // на ней пишется текст, что указан в массиве
                radioButtons[i].Margin = new Thickness(5);      // маргин для красоты
                radioButtons[i].HorizontalAlignment = HorizontalAlignment.Left;  // смещение влево
                // Buttons sharing a GroupName uncheck each other, including buttons in other
                // groups with the same name.
                radioButtons[i].GroupName = GroupName;    // назначение кнопки принадлежности к группе
                if ( i != selectedbutton)       // если пункт выбранный, то предустановка флага чекнутости
                {
                    radioButtons[i].IsChecked = false;   // иначе не выбран по умолчанию
                }
                else
                {
                    radioButtons[i].IsChecked = true;
                    ActualSelectedRadioButtonIndex = i;
                }

                // Click rather than Checked is hooked, so programmatic changes through
                // SetSelectedIndex do not raise AnyRadioButtonClick.
                radioButtons[i].Click += OnClick;
                
                if (Arrange)
                    vstack.Fill(radioButtons[i], i);  // кладём радиокнопку в стек
            }
            // фиксация в событии обратного вызова
            AnyRadioButtonClick += OnAnyRadioButtonClick;

            // Without Arrange the buttons are created but not placed in this box, and no header or
            // content is set; the caller must place them via GetRadioButton.
            if (Arrange)
            {
                vstack.Margin = new Thickness(5);       // маргин для красоты
                Header = boxheader;         // заголовок
                Content = vstack;           // контент, помещаем стек внутрь объекта фрейма
                Margin = new Thickness(5);  // маргин для красоты
            }
        }

        /// <summary>
        /// Binding of the buttons named by an enumButtons value
        /// </summary>
        public void SetBind(string BindingPath, DependencyProperty Property, System.Windows.Data.BindingMode Mode, enumButtons Buttons)
        {
            SetBind(BindingPath, Property, Mode, (int)Buttons);
        }

        /// <summary>
        /// Binding
        /// </summary>
        /// <param name="BindingPath">property path</param>
        /// <param name="Property">target property</param>
        /// <param name="Mode">binding mode</param>
        /// <param name="ButtonIndex">index, -1 for all buttons</param>
        public void SetBind(string BindingPath, DependencyProperty Property, System.Windows.Data.BindingMode Mode, int ButtonIndex)
        {
            // Setup the Binding DataBind
            System.Windows.Data.Binding setSelected = 
                new System.Windows.Data.Binding(BindingPath);
            // One Binding instance is shared by every button it is attached to.
            setSelected.Mode = Mode;

            if (ButtonIndex == -1) // all buttons
            {
                // Attach the generated DataBind to the IsChecked Property.
                for (int i = 0; i < radioButtons.Length; i++)
                {
                    radioButtons[i].SetBinding(Property, setSelected);
                }
                return;

            }

            // Only the upper bound is checked, so a negative index other than -1 throws.
            if (ButtonIndex < radioButtons.Length) // selected button
            {
                // Attach the generated DataBind to the IsChecked Property.
                radioButtons[ButtonIndex].SetBinding(Property, setSelected);
            }
        }
    }

    // моя вариация на тему checkbox
    /// <summary>
    /// Checkbox panel
    /// </summary>
    public class FramedToggles : GroupBox
    {
        /// <summary>
        /// Checkbox array
        /// </summary>
        private CheckBox[] checkBoxes = new CheckBox[] { };

        /// <summary>
        /// Asks if the specified by index checkbox is turned on.
        /// </summary>
        /// <param name="Index">int</param>
        /// <returns>True, if checked, otherwise - false</returns>
        public bool GetChecked(int Index)
        {
            bool result = false;
            // Only the upper bound is checked, so a negative index throws; indeterminate reads as
            // unchecked.
            if (Index < checkBoxes.Length)
            {
                bool? toggle = checkBoxes[Index].IsChecked;
                if (toggle == true)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the status of checkbox - checked or unchecked?
        /// </summary>
        /// <param name="Index">int checkbox index</param>
        /// <param name="Status">bool - 'check it' or 'do not check it'?</param>
        public void SetChecked(int Index, bool Status)
        {
            if (Index < checkBoxes.Length)
            {
                checkBoxes[Index].IsChecked = Status;
            }
        }

        /// <summary>
        /// Enables all checkboxes
        /// </summary>
        public void EnableAllCheckBoxes()
        {
            foreach (CheckBox i in checkBoxes)
            {
                i.IsEnabled = true;
            }
        }

        /// <summary>
        /// Disables all checkboxes
        /// </summary>
        public void DisableAllCheckBoxes()
        {
            foreach (CheckBox i in checkBoxes)
            {
                i.IsEnabled = false;
            }
        }

        /// <summary>
        /// Ctor with parameters
        /// </summary>
        /// <param name="BoxHeader">String header</param>
        /// <param name="Names">String array, with names of checkboxes</param>
        public FramedToggles(string BoxHeader, string[] Names)
        {
            VerticalPanel vstack = new VerticalPanel(Names.Length); // фрейм поместит фактический стек 
            Array.Resize(ref checkBoxes, Names.Length);
            for (int i = 0; i < Names.Length; i++)
            {
                checkBoxes[i] = new CheckBox();             // создаётся чекбокс
                checkBoxes[i].Content = Names[i];           // устанавливается содержимое
                checkBoxes[i].Margin = new Thickness(5);    // маргин для красоты
                checkBoxes[i].HorizontalAlignment = HorizontalAlignment.Left;  // смещение влево
                // Each checkbox gets its own Auto row, in the order of the names.
                vstack.Fill(checkBoxes[i], i);    // push to stack
            }

            vstack.Margin = new Thickness(5);       // маргин для красоты
            Header = BoxHeader;         // заголовок
            Content = vstack;           // контент, помещаем стек внутрь объекта фрейма
            Margin = new Thickness(5);  // маргин для красоты
        }
    }

    /// <summary>
    /// Combobox control
    /// </summary>
    public class ToggledComboBox : GroupBox
    {
        /// <summary>
        /// CheckBox - a 'first value painter'.
        /// </summary>
        private CheckBox checkBox = new CheckBox();
        /// <summary>
        /// Combobox itself.
        /// </summary>
        private ComboBox comboBox = new ComboBox();
        /// <summary>
        /// Stack panel with prepared structure: CheckBox in the first row, ComboBox in the second.
        /// </summary>
        private VerticalPanel panel = new VerticalPanel(2);

        /// <summary>
        /// Enables the checkbox, resets the flag and disables the combobox.
        /// </summary>
        public void Enable()    // переключатель состояния
        {
            // The combobox stays disabled after enabling because the flag is reset to false, which
            // is what gates the combobox.
            comboBox.IsEnabled = false;
            checkBox.IsEnabled = true;
            SetFlag(false);
        }

        /// <summary>
        /// Disables all controls.
        /// </summary>
        public void Disable()
        {
            comboBox.IsEnabled = false;
            checkBox.IsEnabled = false;
            SetFlag(false);
        }

        /// <summary>
        /// Sets flag from outside.
        /// </summary>
        /// <param name="Flag">bool</param>
        public void SetFlag(bool Flag)
        {
            checkBox.IsChecked = Flag;
        }
        /// <summary>
        /// Returns current flag status.
        /// </summary>
        public bool GetFlag
        {
            get
            {
                bool? flag = checkBox.IsChecked;
                if (flag == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Assign the specified by index by outside call.
        /// </summary>
        /// <param name="SelectedIndex">int</param>
        public void SetSelectedIndex(int SelectedIndex)
        {
            comboBox.SelectedIndex = SelectedIndex;
        }
        /// <summary>
        /// Gets selected item.
        /// </summary>
        public object GetSelectedItem
        {
            get 
            {
                return comboBox.SelectedItem;
            }
        }
        /// <summary>
        /// Fills the combobox from list of strings.
        /// </summary>
        /// <param name="ValueList">List of strings</param>
        public void Fill(List <string> ValueList)
        {
            // Items are appended, not replaced, so calling Fill twice duplicates the list.
            foreach (string i in ValueList)
            {
                comboBox.Items.Add(i);
            }
        }

        /// <summary>
        /// Ctor with parameters
        /// </summary>
        /// <param name="BoxHeader">GroupBox header</param>
        /// <param name="TogglerHeader">CheckBox header</param>
        /// <param name="Flag">CheckBox preset</param>
        public ToggledComboBox(string BoxHeader, string TogglerHeader, bool Flag) // конструктор свитчера-комбобокса
        {
            // контент
            checkBox.Content = TogglerHeader;
            // маргин
            checkBox.Margin = new Thickness(5);
            // устанавливаю флажок
            checkBox.IsChecked = Flag;
            // событие для чекбокса
            checkBox.Click += OnCheckBoxClick;
            // блокируем или разблокируем комбобокс по флажку
            comboBox.IsEnabled = Flag;
            // наполняем панельку
            panel.Fill(checkBox, 0);
            // Row 0 holds the checkbox and row 1 the combobox, matching the panel's two prepared
            // rows.
            panel.Fill(comboBox, 1);
            Header = BoxHeader;
            // ставим в гр бокс
            Content = panel;
            Margin = new Thickness(5);
        }

        /// <summary>
        /// Method, that operates with checkbox events
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="args">args</param>
        private void OnCheckBoxClick(object sender, RoutedEventArgs args)
        {
            // Click fires only on user interaction, so SetFlag does not change the combobox's
            // enabled state.
            if (GetFlag)
                { comboBox.IsEnabled = true; return; }
            else 
                comboBox.IsEnabled = false;
        }
    }

    /// <summary>
    /// TextBox control
    /// </summary>
    public class ToggledTextBox : GroupBox
    {
        /// <summary>
        /// CheckBox - a 'first value painter'.
        /// </summary>
        private CheckBox checkBox = new CheckBox();
        /// <summary>
        /// TextBox itself.
        /// </summary>
        private InputTextBox txtBox = new InputTextBox(string.Empty, string.Empty, 1);
        /// <summary>
        /// Stack panel with prepared structure: CheckBox in the first row, TextBox in the second.
        /// </summary>
        private VerticalPanel panel = new VerticalPanel(2);

        /// <summary>
        /// Enables the checkbox, resets the flag and disables the textbox.
        /// </summary>
        public void Enable()    // переключатель состояния
        {
            // The text box follows the flag, so it is disabled while the flag is reset to false.
            txtBox.Enable(false);
            checkBox.IsEnabled = true;
            SetFlag(false);
        }
        /// <summary>
        /// Disables all controls.
        /// </summary>
        public void Disable()
        {
            txtBox.Enable(false);
            checkBox.IsEnabled = false;
            SetFlag(false);
        }

        /// <summary>
        /// Sets flag from outside.
        /// </summary>
        /// <param name="Flag">bool</param>
        public void SetFlag(bool Flag)
        {
            if (Flag)
            {
                checkBox.IsChecked = true;
            }
            else
            {
                checkBox.IsChecked = false;
            }

        }
        /// <summary>
        /// Returns current flag status.
        /// </summary>
        public bool GetFlag
        {
            get
            {
                bool? flag = checkBox.IsChecked;
                if (flag == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the content in textbox
        /// </summary>
        /// <param name="Text">String</param>
        public void SetText(string Text)
        {
            txtBox.SetText(Text);
        }
        /// <summary>
        /// Gets the content from textbox
        /// </summary>
        public string GetText
        {
            get { return txtBox.GetText; }          
        }

        /// <summary>
        /// Ctor with parameters
        /// </summary>
        /// <param name="BoxHeader">string header for GroupBox</param>
        /// <param name="TogglerHeader">string header for CheckBox</param>
        /// <param name="Flag">CheckBox preset</param>
        /// <param name="TextHeader">string header for TextBox</param>
        /// <param name="TextContent">string content for TextBox</param>
        /// <param name="MaxWidth">Max TextBox width</param>
        public ToggledTextBox(string BoxHeader, string TogglerHeader, bool Flag, string TextHeader, string TextContent, byte MaxWidth) // конструктор свитчера-текстбокса
        {
            // контент
            checkBox.Content = TogglerHeader;
            // маргин
            checkBox.Margin = new Thickness(5);
            // устанавливаю флажок
            checkBox.IsChecked = Flag;
            // событие для чекбокса
            checkBox.Click += OnCheckBoxClick;
            // присваивание содержимого в поле
            txtBox.SetValues(TextHeader, TextContent, MaxWidth);
            // заблокировать установкой метода
            txtBox.Enable(Flag);
            // наполняем панельку
            panel.Fill(checkBox, 0);
            panel.Fill(txtBox, 1);
            Header = BoxHeader;
            // ставим в гр бокс
            Content = panel;
            Margin = new Thickness(5);
        }

        /// <summary>
        /// Control enabling
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="args">args</param>
        private void OnCheckBoxClick(object sender, RoutedEventArgs args)
        {
            // Click fires only on user interaction, so SetFlag alone does not enable or disable
            // the text box.
            if (GetFlag) { txtBox.Enable(true); return; }
            else txtBox.Enable(false);
        }
    }
}
