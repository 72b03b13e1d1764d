/*
 * Lets the user view and edit one River's properties in a modal window, then turns the typed text
 * back into a River. The constructor fills text boxes from the given river and shows NaN as an
 * empty box. It also builds an owner-river list and a river-type list, each from parallel lists
 * whose indexes match the combo box items, and records where the edited river sits in the shared
 * river list. The Get properties re-read the controls on every call and wrap parsed values with a
 * Flag that says whether the text was acceptable. The OK handler checks those flags in a fixed
 * order, shows the first failure and closes with DialogResult true only when all pass;
 * GetRiverProperties applies the same conditions and returns null when any fails.
 */
namespace Zenravo.HydroMaster.WPF.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using Zenravo.Common.UIControls;
    using Zenravo.Common.DataTypes;

    internal class Dialog_RiverProperties : WindowDLG
    {
        /// <summary>
        /// Fixed width for the numeric boxes in the second grid column; the text fields and combo
        /// boxes in the first column use the caller's RiverMinWidth instead.
        /// </summary>
        private const double MAX_TEXTBOX_WIDTH = 60;

        /// <summary>
        /// Owner river codes, parallel to OwnerRiverList and to the items of cbOwnerRivers. Index 0
        /// holds an empty code for the "no owner" entry, and each later index holds the code shown
        /// at the same combo box position.
        /// </summary>
        private List<string> RiverCodes = new List<string>();
        private ComboBox cbOwnerRivers;
        private List<string> OwnerRiverList = new List<string>();

        /// <summary>
        /// Type keys from HydroDictionaries.RiverType, parallel to RiverTypeList and to the items
        /// of cbRiverType, so a selected index maps straight to a key.
        /// </summary>
        private List<int> Types = new List<int>();
        private ComboBox cbRiverType;
        private List<string> RiverTypeList = new List<string>();

        InputTextBox itbCode;
        InputTextBox itbRiverName;
        InputTextBox itbMouthDistance;
        InputTextBox itbAreaTotal;
        InputTextBox itbAreaUSSR;
        InputTextBox itbLengthTotal;
        InputTextBox itbLengthUSSR;
        InputTextBox itbParentRiverCount;
        InputTextBox itbParentRiverLength;
        InputTextBox itbLakeCount;
        InputTextBox itbLakeArea;
        InputTextBox itbExtendedProperty;
        InputTextBox itbNaturalResourceMinistryName;

        SomeButton btnOK = new SomeButton(DialogCloseResult.OK);

        /// <summary>
        /// The river passed to the constructor; afterwards only its OwnerCode is read, as the
        /// fallback when no owner entry is selected.
        /// </summary>
        private River _currentRiver = new River();
        /// <summary>
        /// Maps the owner combo box selection to a code through RiverCodes. With nothing selected
        /// (index -1, which the constructor leaves when the river's owner code was not listed) it
        /// returns the river's original OwnerCode unchanged; selecting entry 0 returns an empty
        /// string.
        /// </summary>
        public string GetRiverOwnerCode
        {
            get
            {
                string OwnerCode = _currentRiver.OwnerCode;
                // The upper bound keeps a selection from indexing past RiverCodes.
                if (cbOwnerRivers.SelectedIndex >= 0 && cbOwnerRivers.SelectedIndex < RiverCodes.Count)
                {
                    OwnerCode = RiverCodes[cbOwnerRivers.SelectedIndex];
                }
                return OwnerCode;
            }
        }
        /// <summary>
        /// Returns the key at the selected type index, or -1 when nothing is selected.
        /// </summary>
        public int GetRiverType
        {
            get
            {
                int Type = -1;
                if (cbRiverType.SelectedIndex >= 0 && cbRiverType.SelectedIndex < Types.Count)
                {
                    Type = Types[cbRiverType.SelectedIndex];
                }
                return Type;
            }
        }
        /// <summary>
        /// A code is valid only when it has exactly 9 characters and Evaluations.GetLogicInteger
        /// sets its Flag. For example, "123456789" passes, while "12345678" gives Flag false; the
        /// entered text is kept as Value either way.
        /// </summary>
        public LogicString GetRiverCode
        {
            get
            {
                string strCode = itbCode.GetText;
                LogicString logicString = new LogicString(false, strCode);
                if (strCode.Length == 9 && Zenravo.Common.Evaluations.GetLogicInteger(strCode).Flag == true)
                {
                    logicString = new LogicString(true, strCode);
                }
                return logicString;
            }
        }
        /// <summary>
        /// True only when the entered code is valid and differs from the selected owner code, so a
        /// river cannot be its own owner: code "123456789" with owner "123456789" gives false. An
        /// invalid code also gives false, although btnOKOnClick reports the invalid code before
        /// reaching this check.
        /// </summary>
        private bool IsOwnerRiverCodeDifferent
        {
            get
            {
                bool IsOwner = true;
                string supposedCode = GetRiverOwnerCode;
                LogicString code = GetRiverCode;
                if (code.Flag == true)
                {
                    if (supposedCode == code.Value)
                    {
                        IsOwner = false;
                    }
                }
                else
                {
                    IsOwner = false;
                }
                return IsOwner;
            }
        }
        /// <summary>
        /// Scans the whole shared list for the entered code. A match at CurrentRiverIndex is the
        /// river being edited and is ignored, so keeping an unchanged code passes. When the edited
        /// river was not found in the list, CurrentRiverIndex is -1 and any match fails. An invalid
        /// code also counts as not unique.
        /// </summary>
        private bool IsRiverCodeUnique
        {
            get
            {
                bool IsUnique = true;

                LogicString Code = GetRiverCode;

                if (Code.Flag == true)
                {
                    if (SortedRiverList != null)
                    {
                        // The loop does not stop at the first hit; it visits every entry, which
                        // only matters when several rivers share the code.
                        for (int i = 0; i < SortedRiverList.Count; ++i)
                        {
                            if (Code.Value == SortedRiverList[i].Code)
                            {
                                if (i != CurrentRiverIndex)
                                {
                                    IsUnique = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    IsUnique = false;
                }

                return IsUnique;
            }
        }
        public string GetRiverName
        {
            get
            {
                return itbRiverName.GetText;
            }
        }
        public string GetRiverNaturalResourceMinistryName
        {
            get
            {
                return itbNaturalResourceMinistryName.GetText;
            }
        }
        public string GetRiverExtendedProperty
        {
            get
            {
                return itbExtendedProperty.GetText;
            }
        }
        /// <summary>
        /// Empty text is a valid "no value" and yields NaN with Flag true. Any other text goes
        /// through Evaluations.GetLogicDouble, whose Flag reports whether it parsed. The other
        /// double getters below follow the same rule.
        /// </summary>
        public LogicDouble GetRiverAreaTotal
        {
            get
            {
                LogicDouble AreaTotal = new LogicDouble();

                string strAreaTotal = itbAreaTotal.GetText;

                if (strAreaTotal == string.Empty)
                {
                    AreaTotal = new LogicDouble(true, double.NaN);
                }
                else
                {
                    AreaTotal = Zenravo.Common.Evaluations.GetLogicDouble(strAreaTotal);
                }

                return AreaTotal;
            }
        }
        public LogicDouble GetRiverAreaUSSR
        {
            get
            {
                LogicDouble AreaUSSR = new LogicDouble();

                string strAreaUSSR = itbAreaUSSR.GetText;

                if (strAreaUSSR == string.Empty)
                {
                    AreaUSSR = new LogicDouble(true, double.NaN);
                }
                else
                {
                    AreaUSSR = Zenravo.Common.Evaluations.GetLogicDouble(strAreaUSSR);
                }

                return AreaUSSR;
            }
        }
        public LogicDouble GetRiverLengthTotal
        {
            get
            {
                LogicDouble LenghtTotal = new LogicDouble();

                string strLengthTotal = itbLengthTotal.GetText;

                if (strLengthTotal == string.Empty)
                {
                    LenghtTotal = new LogicDouble(true, double.NaN);
                }
                else
                {
                    LenghtTotal = Zenravo.Common.Evaluations.GetLogicDouble(strLengthTotal);
                }

                return LenghtTotal;
            }
        }
        public LogicDouble GetRiverLengthUSSR
        {
            get
            {
                LogicDouble LenghtUSSR = new LogicDouble();

                string strLengthUSSR = itbLengthUSSR.GetText;

                if (strLengthUSSR == string.Empty)
                {
                    LenghtUSSR = new LogicDouble(true, double.NaN);
                }
                else
                {
                    LenghtUSSR = Zenravo.Common.Evaluations.GetLogicDouble(strLengthUSSR);
                }
                return LenghtUSSR;
            }
        }
        /// <summary>
        /// Same pattern as the double fields, but an empty box yields -1 as the "no value" marker
        /// with Flag true.
        /// </summary>
        public LogicInteger GetRiverLakeCount
        {
            get
            {
                LogicInteger LakesCount = new LogicInteger();

                string strLakeCount = itbLakeCount.GetText;

                if (strLakeCount == string.Empty)
                {
                    LakesCount = new LogicInteger(true, -1);
                }
                else
                {
                    LakesCount = Zenravo.Common.Evaluations.GetLogicInteger(strLakeCount);
                }
                return LakesCount;
            }
        }
        public LogicDouble GetRiverLakeArea
        {
            get
            {
                LogicDouble LakeArea = new LogicDouble();

                string strLakeArea = itbLakeArea.GetText;

                if (strLakeArea == string.Empty)
                {
                    LakeArea = new LogicDouble(true, double.NaN);
                }
                else
                {
                    LakeArea = Zenravo.Common.Evaluations.GetLogicDouble(strLakeArea);
                }
                return LakeArea;
            }
        }
        /// <summary>
        /// Integer field, so an empty box gives -1 with Flag true, as for the lake count.
        /// </summary>
        public LogicInteger GetRiverParentRiverCount
        {
            get
            {
                LogicInteger ParentRiversCount = new LogicInteger();

                string strParentRiverCount = itbParentRiverCount.GetText;

                if (strParentRiverCount == string.Empty)
                {
                    ParentRiversCount = new LogicInteger(true, -1);
                }
                else
                {
                    ParentRiversCount = Zenravo.Common.Evaluations.GetLogicInteger(strParentRiverCount);
                }
                return ParentRiversCount;
            }
        }
        public LogicDouble GetRiverParentRiverLength
        {
            get
            {
                LogicDouble ParentRiverLength = new LogicDouble();

                string strParentRiverLength = itbParentRiverLength.GetText;

                if (strParentRiverLength == string.Empty)
                {
                    ParentRiverLength = new LogicDouble(true, double.NaN);
                }
                else
                {
                    ParentRiverLength = Zenravo.Common.Evaluations.GetLogicDouble(strParentRiverLength);
                }
                return ParentRiverLength;
            }
        }
        public LogicDouble GetRiverMouthDistance
        {
            get
            {
                LogicDouble Distance = new LogicDouble();

                string strMouthDistance = itbMouthDistance.GetText;

                if (strMouthDistance == string.Empty)
                {
                    Distance = new LogicDouble(true, double.NaN);
                }
                else
                {
                    Distance = Zenravo.Common.Evaluations.GetLogicDouble(strMouthDistance);
                }
                return Distance;
            }
        }
        /// <summary>
        /// Builds a fresh River from the controls only when the code is valid, unique and not its
        /// own owner, and every numeric field parsed; otherwise it returns null, so callers must
        /// check for null. Name, NaturalResourceMinistryName and ExtendedProperty are free text and
        /// are not checked, and Type can be -1 when no type is selected.
        /// </summary>
        public River GetRiverProperties
        {
            get
            {
                River CurrentRiver = new River();

                // Each getter re-reads and re-parses its control, so the values are read once here
                // and reused for both the check and the assignment.
                var Code = GetRiverCode;
                var MouthDistance = GetRiverMouthDistance;
                var AreaTotal = GetRiverAreaTotal;
                var AreaUSSR = GetRiverAreaUSSR;
                var LenghtTotal = GetRiverLengthTotal;
                var LenghtUSSR = GetRiverLengthUSSR;
                var ParentRiversCount = GetRiverParentRiverCount;
                var ParenRiverLength = GetRiverParentRiverLength;
                var LakesCount = GetRiverLakeCount;
                var LakeArea = GetRiverLakeArea;

                if (Code.Flag == true && IsRiverCodeUnique && IsOwnerRiverCodeDifferent &&
                    MouthDistance.Flag == true && AreaTotal.Flag == true && AreaUSSR.Flag == true &&
                    LenghtTotal.Flag == true && LenghtUSSR.Flag == true && ParentRiversCount.Flag == true &&
                    LakesCount.Flag == true && ParenRiverLength.Flag == true && LakeArea.Flag == true)
                {
                    CurrentRiver.Code = Code.Value;
                    CurrentRiver.Name = GetRiverName;
                    CurrentRiver.OwnerCode = GetRiverOwnerCode;
                    CurrentRiver.Type = GetRiverType;
                    CurrentRiver.NaturalResourceMinistryName = GetRiverNaturalResourceMinistryName;
                    CurrentRiver.ExtendedProperty = GetRiverExtendedProperty;
                    CurrentRiver.MouthDistance = MouthDistance.Value;
                    CurrentRiver.AreaTotal = AreaTotal.Value;
                    CurrentRiver.AreaUSSR = AreaUSSR.Value;
                    CurrentRiver.LakeArea = LakeArea.Value;
                    CurrentRiver.LakeCount = LakesCount.Value;
                    CurrentRiver.LenghtTotal = LenghtTotal.Value;
                    CurrentRiver.LenghtUSSR = LenghtUSSR.Value;
                    CurrentRiver.ParentRiverCount = ParentRiversCount.Value;
                    CurrentRiver.ParenRiverLength = ParenRiverLength.Value;
                }
                else
                {
                    CurrentRiver = null;
                }

                return CurrentRiver;
            }
        }

        /// <summary>
        /// Position of the edited river in SortedRiverList, or -1 when its code is absent;
        /// IsRiverCodeUnique relies on it to skip the river's own entry.
        /// </summary>
        private int CurrentRiverIndex = -1;
        /// <summary>
        /// After the constructor this refers to the same list object the caller passed, after
        /// sorting, not a copy.
        /// </summary>
        private List<River> SortedRiverList = new List<River>();

        /// <summary>
        /// The order of steps matters. The text boxes are created first, then the combo boxes. Next
        /// the edited river's index is found in the already sorted list, and only then is the
        /// layout built and the buttons wired.
        /// </summary>
        public Dialog_RiverProperties(River CurrentRiver, List<River> CommonRiverList, double RiverMinWidth)
        {
            this.Title = Resource.Text(Resource.Key.Dialog_RiverProperties_Title);
            _currentRiver = CurrentRiver;

            itbCode = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_Code), CurrentRiver.Code, RiverMinWidth);
            itbRiverName = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_RiverName), CurrentRiver.Name, RiverMinWidth);
            itbNaturalResourceMinistryName = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_NaturalResourceMinistryName), CurrentRiver.NaturalResourceMinistryName, RiverMinWidth);
            
            // A NaN value means "not set" and is shown as an empty box, which the matching getter
            // turns back into NaN when the dialog is read.
            if (double.IsNaN(CurrentRiver.MouthDistance))
            {
                itbMouthDistance = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_MouthDistance), string.Empty, RiverMinWidth);
            }
            else
            {
                itbMouthDistance = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_MouthDistance), Zenravo.Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.MouthDistance), RiverMinWidth);
            }

            itbExtendedProperty = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_ExtendedProperty), CurrentRiver.ExtendedProperty, RiverMinWidth);
            
            if (double.IsNaN(CurrentRiver.AreaTotal))
            {
                itbAreaTotal = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_AreaTotal), string.Empty, MAX_TEXTBOX_WIDTH);
            }
            else
            {
                itbAreaTotal = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_AreaTotal), Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.AreaTotal), MAX_TEXTBOX_WIDTH);
            }

            if (double.IsNaN(CurrentRiver.AreaUSSR))
            {
                itbAreaUSSR = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_AreaUSSR), string.Empty, MAX_TEXTBOX_WIDTH);
            }
            else
            {
                itbAreaUSSR = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_AreaUSSR), Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.AreaUSSR), MAX_TEXTBOX_WIDTH);
            }

            if (double.IsNaN(CurrentRiver.LenghtTotal))
            {
                itbLengthTotal = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LengthTotal), string.Empty, MAX_TEXTBOX_WIDTH);
            }
            else
            {
                itbLengthTotal = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LengthTotal), Zenravo.Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.LenghtTotal), MAX_TEXTBOX_WIDTH);
            }

            if (double.IsNaN(CurrentRiver.LenghtUSSR))
            {
                itbLengthUSSR = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LengthUSSR), string.Empty, MAX_TEXTBOX_WIDTH);
            }
            else
            {
                itbLengthUSSR = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LengthUSSR), Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.LenghtUSSR), MAX_TEXTBOX_WIDTH);
            }

            // Integer fields have no NaN check; the stored value is formatted directly.
            itbParentRiverCount = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_ParentRiverCount), Zenravo.Common.StringHandle.Strings.GetStringFromInteger(CurrentRiver.ParentRiverCount, true), MAX_TEXTBOX_WIDTH);
            
            if (double.IsNaN(CurrentRiver.ParenRiverLength))
            {
                itbParentRiverLength = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_ParentRiverLength), string.Empty, MAX_TEXTBOX_WIDTH);
            }
            else
            {
                itbParentRiverLength = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_ParentRiverLength), Zenravo.Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.ParenRiverLength), MAX_TEXTBOX_WIDTH);
            }

            itbLakeCount = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LakeCount), Zenravo.Common.StringHandle.Strings.GetStringFromInteger(CurrentRiver.LakeCount, true), MAX_TEXTBOX_WIDTH);

            if (double.IsNaN(CurrentRiver.LakeArea))
            {
                itbLakeArea = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LakeArea), string.Empty, MAX_TEXTBOX_WIDTH);
            }
            else
            {
                itbLakeArea = new InputTextBox(Resource.Text(Resource.Key.Dialog_RiverProperties_LakeArea), Zenravo.Common.StringHandle.Strings.GetStringFromDouble(CurrentRiver.LakeArea), MAX_TEXTBOX_WIDTH);
            }

            // Entry 0 of both parallel lists is the "no owner" choice, so river entries start at
            // index 1 and the counter i starts at 1.
            RiverCodes.Add(string.Empty);
            OwnerRiverList.Add(Resource.Text(Resource.Key.Dialog_SelectOwnerRiver_NoOwner));

            int i = 1;
            int iSelectedElement = -1;

            // Sorts the caller's list in place, so both the combo box order and the later index
            // search use this sorted order.
            CommonRiverList.Sort();

            foreach (var River in CommonRiverList)
            {
                // Only rivers with 9-character codes are offered as owners, and a code already
                // added is skipped, which keeps RiverCodes and OwnerRiverList the same length.
                if (River.Code.Length == 9 && !RiverCodes.Contains(River.Code))
                {
                    RiverCodes.Add(River.Code);
                    if (River.Code == CurrentRiver.OwnerCode)
                    {
                        iSelectedElement = i;
                    }
                    OwnerRiverList.Add(River.Code + " | " + River.Name);
                    ++i;
                }
            }
            
            cbOwnerRivers = new ComboBox();
            cbOwnerRivers.MinWidth = RiverMinWidth;
            cbOwnerRivers.MaxWidth = RiverMinWidth;
            foreach (string Code in OwnerRiverList)
            {
                cbOwnerRivers.Items.Add(Code);
            }
            // The selection stays -1 when no listed river matches the owner code. That includes an
            // empty owner code, because entry 0's empty code is never compared. GetRiverOwnerCode
            // then falls back to the stored code.
            cbOwnerRivers.SelectedIndex = iSelectedElement;

            i = 0;
            // Starts at 0 so the first type is selected when the river's Type matches no key.
            iSelectedElement = 0;
            foreach (var Priority in HydroDictionaries.RiverType)
            {
                Types.Add(Priority.Key);
                // The item text is the key followed by its localized description, e.g. key 3 shows
                // as "3  " plus the resource text.
                RiverTypeList.Add(Priority.Key.ToString() + "  " + Resource.Text(Priority.Value));
                if (CurrentRiver.Type == Priority.Key)
                {
                    iSelectedElement = i;
                }
                ++i;
            }

            cbRiverType = new ComboBox();
            foreach (string Description in RiverTypeList)
            {
                cbRiverType.Items.Add(Description);
            }
            cbRiverType.SelectedIndex = iSelectedElement;
            cbRiverType.MinWidth = RiverMinWidth;
            cbRiverType.MaxWidth = RiverMinWidth;

            i = 0;
            if (CommonRiverList != null)
            {
                // Setting i to Count ends the loop at the first matching code, so the first of
                // several equal codes wins.
                for (i = 0; i < CommonRiverList.Count; ++i)
                {
                    if (CurrentRiver.Code == CommonRiverList[i].Code)
                    {
                        CurrentRiverIndex = i;
                        i = CommonRiverList.Count;
                    }
                }
                SortedRiverList = CommonRiverList;
            }

            // Two columns by eight rows. Column 0 holds code, name, ministry name, type, owner,
            // mouth distance and extended property in rows 0 to 6; column 1 holds the eight
            // numeric fields in rows 0 to 7.
            ConfiguredGrid tmpGrid = new ConfiguredGrid(2, 8);
            tmpGrid.Children.Add(itbCode);
            Grid.SetRow(itbCode, 0);
            Grid.SetColumn(itbCode, 0);

            tmpGrid.Children.Add(itbRiverName);
            Grid.SetRow(itbRiverName, 1);
            Grid.SetColumn(itbCode, 0);

            tmpGrid.Children.Add(itbNaturalResourceMinistryName);
            Grid.SetRow(itbNaturalResourceMinistryName, 2);
            Grid.SetColumn(itbNaturalResourceMinistryName, 0);

            HorizontalPanel hpType = new HorizontalPanel(2);
            TextBlock tbRiverType = new TextBlock();
            tbRiverType.Text = Resource.Text(Resource.Key.Dialog_RiverProperties_Type);
            hpType.Fill(tbRiverType, 0);
            hpType.Fill(cbRiverType, 1);
            cbRiverType.HorizontalAlignment = HorizontalAlignment.Right;
            hpType.HorizontalAlignment = HorizontalAlignment.Stretch;

            tmpGrid.Children.Add(hpType);
            Grid.SetRow(hpType, 3);
            Grid.SetColumn(hpType, 0);

            HorizontalPanel hpOwnerCode = new HorizontalPanel(2);
            TextBlock tbOwnerCode = new TextBlock();
            tbOwnerCode.Text = Resource.Text(Resource.Key.Dialog_RiverProperties_OwnerCode);
            hpOwnerCode.Fill(tbOwnerCode, 0);
            hpOwnerCode.Fill(cbOwnerRivers, 1);
            cbOwnerRivers.HorizontalAlignment = HorizontalAlignment.Right;
            hpOwnerCode.HorizontalAlignment = HorizontalAlignment.Stretch;
            tmpGrid.Children.Add(hpOwnerCode);
            Grid.SetRow(hpOwnerCode, 4);
            Grid.SetColumn(hpOwnerCode, 0);

            tmpGrid.Children.Add(itbMouthDistance);
            Grid.SetRow(itbMouthDistance, 5);
            Grid.SetColumn(itbMouthDistance, 0);

            tmpGrid.Children.Add(itbExtendedProperty);
            Grid.SetRow(itbExtendedProperty, 6);
            Grid.SetColumn(itbExtendedProperty, 0);

            tmpGrid.Children.Add(itbAreaTotal);
            Grid.SetRow(itbAreaTotal, 0);
            Grid.SetColumn(itbAreaTotal, 1);

            tmpGrid.Children.Add(itbAreaUSSR);
            Grid.SetRow(itbAreaUSSR, 1);
            Grid.SetColumn(itbAreaUSSR, 1);

            tmpGrid.Children.Add(itbLengthTotal);
            Grid.SetRow(itbLengthTotal, 2);
            Grid.SetColumn(itbLengthTotal, 1);

            tmpGrid.Children.Add(itbLengthUSSR);
            Grid.SetRow(itbLengthUSSR, 3);
            Grid.SetColumn(itbLengthUSSR, 1);

            tmpGrid.Children.Add(itbParentRiverCount);
            Grid.SetRow(itbParentRiverCount, 4);
            Grid.SetColumn(itbParentRiverCount, 1);

            tmpGrid.Children.Add(itbParentRiverLength);
            Grid.SetRow(itbParentRiverLength, 5);
            Grid.SetColumn(itbParentRiverLength, 1);

            tmpGrid.Children.Add(itbLakeCount);
            Grid.SetRow(itbLakeCount, 6);
            Grid.SetColumn(itbLakeCount, 1);

            tmpGrid.Children.Add(itbLakeArea);
            Grid.SetRow(itbLakeArea, 7);
            Grid.SetColumn(itbLakeArea, 1);

            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);

            // btnOK is a field created at construction, while btnCancel is local; both are wired
            // only here, after all controls exist.
            btnOK.Click += new System.Windows.RoutedEventHandler(this.btnOKOnClick);
            btnCancel.Click += new System.Windows.RoutedEventHandler(this.btnCancelOnClick);

            HorizontalPanel hpButtons = new HorizontalPanel(2);
            hpButtons.Fill(btnOK, 0);
            hpButtons.Fill(btnCancel, 1);

            VerticalPanel vpWindow = new VerticalPanel(2);
            vpWindow.Fill(tmpGrid, 0);
            vpWindow.Fill(hpButtons, 1);

            this.Content = vpWindow;
        }

        /// <summary>
        /// Checks the same conditions GetRiverProperties uses and keeps only the first failing
        /// message, so an invalid code is reported even if other fields are also wrong. Passing
        /// here means GetRiverProperties returns a non-null River as long as the controls are not
        /// changed afterwards.
        /// </summary>
        void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            string Message = string.Empty;

            if (GetRiverCode.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_IncorrectRiverCode);
            }
            else if (IsRiverCodeUnique == false)
            {
                Message = Resource.Text(Resource.Key.Message_CodeAlreadyExists);
            }
            else if (IsOwnerRiverCodeDifferent == false)
            {
                Message = Resource.Text(Resource.Key.Message_SameOwnerCode);
            }
            else if (GetRiverMouthDistance.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_MouthDistance);
            }
            else if (GetRiverAreaTotal.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_AreaTotal);
            }
            else if (GetRiverAreaUSSR.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_AreaUSSR);
            }
            else if (GetRiverLengthTotal.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_LengthTotal);
            }
            else if (GetRiverLengthUSSR.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_LengthUSSR);
            }
            else if (GetRiverLakeCount.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_LakeCount);
            }
            else if (GetRiverLakeArea.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_LakeArea);
            }
            else if (GetRiverParentRiverCount.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_ParentRiverCount);
            }
            else if (GetRiverParentRiverLength.Flag == false)
            {
                Message = Resource.Text(Resource.Key.Message_UnableConvertValue_ParentRiverLength);
            }

            // An empty message means every check passed.
            if (Message == string.Empty)
            {
                CloseResult = DialogCloseResult.OK;
                this.DialogResult = true;
                Close();
            }
            else
            {
                // Shows the error modally and leaves this window open so the user can correct the
                // field.
                Zenravo.Common.UIControls.MessageDLG MessageDialog  = new MessageDLG(Message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error));
                MessageDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Closes with Cancel and DialogResult false without checking the entered values.
        /// </summary>
        void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Cancel;
            this.DialogResult = false;
            Close();
        }
    }
}
