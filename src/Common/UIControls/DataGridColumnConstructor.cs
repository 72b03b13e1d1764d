using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Static class for data grid column assembling into different grids with different types.
    /// </summary>
    public static class DataGridColumnConstructor
    {
        /// <summary>
        /// Public enum with appropriate column types.
        /// </summary>
        public enum DataGridColumnType
        {
            /// <summary>
            /// CheckBox column type
            /// </summary>
            CheckBox = 0,
            /// <summary>
            /// Combobox column type
            /// </summary>
            ComboBox = 1,
            /// <summary>
            /// Hyperlink column type
            /// </summary>
            Hyperlink = 2,
            /// <summary>
            /// Template column type
            /// </summary>
            Template = 3,
            /// <summary>
            /// Text column type
            /// </summary>
            Text = 4
        }

        /// <summary>
        /// Method, that returns only configured column with various properties set, except binding of cell by itself.
        /// </summary>
        /// <param name="Type">DataGridColumnType - enum type as column type</param>
        /// <param name="Header">string header</param>
        /// <param name="BindingPath">string property path</param>
        /// <param name="BindingForeground">string alternative text color property path</param>
        /// <param name="BindingBackground">string alternative background color property path</param>
        /// <param name="BindingTooltip">string tooltip path</param>
        /// <param name="BindingFontWeight">Signals about reduced usual font weight property path</param>
        /// <param name="Width">DataGridLength longitudinal cell size in data grid</param>
        /// <param name="MinWidth">double scale as lower limit of cell width</param>
        /// <param name="ReadOnly">bool flag for disabling user editing</param>
        /// <returns>DataGridColumn</returns>
        public static DataGridColumn GetColumn(DataGridColumnType Type, string Header, string BindingPath, 
            string BindingForeground, string BindingBackground, 
            string BindingTooltip, string BindingFontWeight,            
            DataGridLength Width, double MinWidth, bool ReadOnly = false)
        {
            TextBlock DgColumnHeader = new TextBlock();
            DgColumnHeader.Text = Header;
            DgColumnHeader.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The header text doubles as its tooltip so a truncated header in a narrow column can
            // still be read.
            DgColumnHeader.ToolTip = Header; 

            if (Type == DataGridColumnType.CheckBox)
            {
                // Условный блок - для генерация столбца чекбоксов
                DataGridCheckBoxColumn dgtCheckBox = new DataGridCheckBoxColumn();

                dgtCheckBox.Header = DgColumnHeader;
                dgtCheckBox.Binding = new Binding(BindingPath);
                dgtCheckBox.Width = Width;
                dgtCheckBox.IsReadOnly = ReadOnly;
                dgtCheckBox.MinWidth = MinWidth;

                // Возврат столбца
                return dgtCheckBox;
            }
            
            if (Type == DataGridColumnType.ComboBox)
            {
                // Условный блок - для генерация столбца с выпадающими списками
                DataGridComboBoxColumn dgtCombo = new DataGridComboBoxColumn();

                dgtCombo.Header = DgColumnHeader;
                // The combo column binds TextBinding, so the cell edits free text and no items
                // source is set here.
                dgtCombo.TextBinding = new Binding(BindingPath);
                Style comboEditStyle = new Style(typeof(ComboBox));
                comboEditStyle.Setters.Add(new Setter(ComboBox.IsEditableProperty, true));
                dgtCombo.EditingElementStyle = comboEditStyle;
                dgtCombo.Width = Width;
                dgtCombo.MinWidth = MinWidth;
                dgtCombo.IsReadOnly = ReadOnly;
                
                return dgtCombo;
            }
            
            if (Type == DataGridColumnType.Hyperlink)
            {
                // Условный блок - для генерации столбца с гиперссылками
                DataGridHyperlinkColumn dgtHyperlink = new DataGridHyperlinkColumn();

                dgtHyperlink.Header = DgColumnHeader;
                dgtHyperlink.Binding = new Binding(BindingPath);
                dgtHyperlink.Width = Width;
                dgtHyperlink.MinWidth = MinWidth;
                dgtHyperlink.IsReadOnly = ReadOnly;

                // Возврат
                return dgtHyperlink;
            }

            if (Type == DataGridColumnType.Text)
            {
                DataGridTextColumn DgTextColumn = new DataGridTextColumn();
                DgTextColumn.Header = DgColumnHeader;
                DgTextColumn.Binding = new Binding(BindingPath);
                DgTextColumn.Width = Width;
                DgTextColumn.MinWidth= MinWidth;
                DgTextColumn.IsReadOnly = ReadOnly;

                return DgTextColumn;
            }

            // Условный блок - для генерации табличных столбцов
            if (Type == DataGridColumnType.Template)
            {
                // Создать новую колонку для указанной свойством броски ячейки
                DataGridTemplateColumn dgt = new DataGridTemplateColumn
                {
                    Header = DgColumnHeader,
                    Width = Width,
                    MinWidth = MinWidth,
                    IsReadOnly = ReadOnly,
                    CanUserSort = true,
                    SortMemberPath = BindingPath,
                };

                // Set Cell Style
                if (!string.IsNullOrEmpty(BindingBackground)) // if alternative color brush path specified
                {
                    Style cellStyle = new Style(typeof(DataGridCell));
                    // The background brush is bound per cell, so each row's data can colour its
                    // own cell.
                    Setter bgSetter = new Setter(DataGridCell.BackgroundProperty, new Binding(BindingBackground));
                    cellStyle.Setters.Add(bgSetter);

                    dgt.CellStyle = cellStyle;
                }

                // Назначить объект текстового элемента как достойный метод визуализации для таблицы
                var tb = new FrameworkElementFactory(typeof(TextBlock));
                // Назначить привязку к объекту визуального элемента
                tb.SetBinding(TextBlock.TextProperty, new Binding(BindingPath));

                // Только если путь подсказки указан
                if (!string.IsNullOrEmpty(BindingTooltip))
                    tb.SetBinding(TextBlock.ToolTipProperty, new Binding(BindingTooltip));

                // Только если путь цвета текста указан
                if (!string.IsNullOrEmpty(BindingForeground))
                    tb.SetBinding(TextBlock.ForegroundProperty, new Binding(BindingForeground));

                // Только если путь толщины шрифта указан
                if (!string.IsNullOrEmpty(BindingFontWeight))
                    tb.SetBinding(TextBlock.FontWeightProperty, new Binding(BindingFontWeight));

                // Назначить класс CellTemplate для предоставления данных, записанных в ячейку - визуально
                var cellTemplate = new DataTemplate();
                // Назначить класс визуального дерева, в котором указана привязка
                cellTemplate.VisualTree = tb;
                // Тэги
                cellTemplate.DataType = typeof (DataGridTemplateColumn);
                // Назначить шаблон в столбец
                dgt.CellTemplate = cellTemplate;


                // То же самое, что и выше, но для редактируемой ячейки таблицы
                var editbox = new FrameworkElementFactory(typeof(TextBox));
                // The editing template binds the same path as the display template, so edits write
                // back to the shown property.
                editbox.SetBinding(TextBox.TextProperty, new Binding(BindingPath));

                // Только если путь цвета текста указан
                if (!string.IsNullOrEmpty(BindingForeground))
                    editbox.SetBinding(TextBlock.ForegroundProperty, new Binding(BindingForeground));

                var cellEditTemplate = new DataTemplate();
                cellEditTemplate.VisualTree = editbox;
                // Тэги
                cellEditTemplate.DataType = typeof(DataGridTemplateColumn);
                dgt.CellEditingTemplate = cellEditTemplate;

                return dgt;
            }

            // Any unlisted enum value yields an unbound, unconfigured text column.
            return new DataGridTextColumn();
        }

        // Вариация с дефолтными значениями необязательных свойств; шаблонные столбцы не поддерживаются
        /// <summary>
        /// Returns a configured column without alternative color, tooltip and font weight bindings.
        /// </summary>
        /// <param name="Type">DataGridColumnType - enum type as column type</param>
        /// <param name="Header">string header</param>
        /// <param name="BindingPath">string property path</param>
        /// <param name="Width">DataGridLength longitudinal cell size in data grid</param>
        /// <param name="MinWidth">double scale as lower limit of cell width</param>
        /// <param name="ReadOnly">bool flag for disabling user editing</param>
        /// <returns>DataGridColumn</returns>
        public static DataGridColumn GetColumn(DataGridColumnType Type, string Header, string BindingPath,
            DataGridLength Width, double MinWidth, bool ReadOnly = false)
        {
            if (Type == DataGridColumnType.CheckBox || Type == DataGridColumnType.ComboBox || Type == DataGridColumnType.Text
                || Type == DataGridColumnType.Hyperlink)
            {
                return GetColumn(Type, Header, BindingPath, string.Empty, string.Empty, string.Empty, string.Empty, Width, MinWidth, ReadOnly);
            }
            else
            {
                // Template columns are refused here and yield an unbound text column, because they
                // need the extra binding paths.
                return new DataGridTextColumn();
            }
        }
    }
}
