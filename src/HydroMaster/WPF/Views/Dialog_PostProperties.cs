/*
 * Shows and validates a modal editor for one hydrological post, with four tabs of input boxes and
 * three combo boxes, and turns the edited values back into a new HydroPost. The constructor fills
 * every box from the given post, builds the owner-river, UGMS and height-system pick lists, and
 * lays out the tabs. The OK handler runs the field checks in a fixed order and shows the first
 * failure in an error box, or closes with an OK result if all pass. GetPostProperties then rereads
 * every control and returns a filled HydroPost, or null if any single check fails. The OK handler
 * and GetPostProperties test the same 28 conditions, so changing one list means changing the
 * other.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using Zenravo.Common.UIControls;

namespace Zenravo.HydroMaster.WPF.Views
{
  /// <summary>
  /// Dialog window that holds its input controls as fields and reads them back on demand through
  /// the getter properties. No values are copied into the post until GetPostProperties is read.
  /// </summary>
  class Dialog_PostProperties : WindowDLG
  {
    /// <summary>
    /// Width values passed to the input boxes and combo boxes; the UGMS width is also used for many
    /// text boxes unrelated to UGMS.
    /// </summary>
    const double MAX_TEXTBOX_WIDTH = 80;
    const double MAX_UGMS_COMBOBOX_WIDTH = 240;
    const double MAX_HEIGHTSYSTEM_COMBOBOX_WIDTH = 240;
    /// <summary>
    /// RiverCodes and OwnerRiverList are parallel lists: the item at index i in the owner combo box
    /// shows OwnerRiverList[i] and stands for RiverCodes[i]. Index 0 holds an empty code for the
    /// no-owner entry.
    /// </summary>
    List<string> RiverCodes = new List<string>();
    List<string> OwnerRiverList = new List<string>();
    ComboBox cbOwnerRivers;
    /// <summary>
    /// Parallel to UGMSCodeList and to the items of cbUGMSCode, so a selected index maps straight
    /// to a code.
    /// </summary>
    List<int> UGMSCodes = new List<int>();
    List<string> UGMSCodeList = new List<string>();
    ComboBox cbUGMSCode;
    /// <summary>
    /// Parallel to HeightSystemList and to the items of cbHeightSystem, filled in the same order.
    /// </summary>
    List<int> HeightSystemCodes = new List<int>();
    List<string> HeightSystemList = new List<string>();
    ComboBox cbHeightSystem;
    /// <summary>
    /// Created with the OK result at construction time; its click handler is attached in the
    /// constructor, while the cancel button is only a local there.
    /// </summary>
    SomeButton btnOK = new SomeButton(DialogCloseResult.OK);
    InputTextBox itbCode;
    InputTextBox itbPostName;
    InputTextBox itbMouthDistance;
    InputTextBox itbSourceDistance;
    InputTextBox itbLatitude;
    InputTextBox itbLongitude;
    InputTextBox itbTerritoryCode;
    InputTextBox itbLandscapeZoneCode;
    InputTextBox itbDrainageArea;
    InputTextBox itbNullHeight;
    InputTextBox itbOpenDate;
    InputTextBox itbCloseDate;
    InputTextBox itbReopeningDate;
    InputTextBox itbAdmCode;
    InputTextBox itbCategoryCode;
    InputTextBox itbTypeCode;
    InputTextBox itbDepartmentCode;
    InputTextBox itbDepartmentName;
    InputTextBox itbAverageWatershedHeight;
    InputTextBox itbAverageWatershedSlope;
    InputTextBox itbRiverBedNetworkDensity;
    InputTextBox itbLakeDensity;
    InputTextBox itbWetlandDensity;
    InputTextBox itbForestDensity;
    InputTextBox itbArableDensity;
    InputTextBox itbGlaciationDensity;
    InputTextBox itbDrainLandArea;
    InputTextBox itbDrainForestArea;
    InputTextBox itbTundraDensity;
    InputTextBox itbArableDetectYear;
    InputTextBox itbAverageRiverSlope;
    InputTextBox itbWeightedRiverSlope;
    /// <summary>
    /// All posts the uniqueness check compares against; the caller's list is held by reference, not
    /// copied.
    /// </summary>
    List<HydroPost> _commonPostList = new List<HydroPost>();
    /// <summary>
    /// The post being edited; supplies the Id of the result and the fallback owner code when no
    /// river is selected.
    /// </summary>
    HydroPost _currentPost = new HydroPost();
    /// <summary>
    /// Position of the edited post in _commonPostList, or -1 if its code matched no entry, in which
    /// case every post with the same code counts as a duplicate.
    /// </summary>
    int CurrentPostIndex = -1;
    TabControl tcPostProperties;
    /// <summary>
    /// Maps the selected owner combo box index to its code via RiverCodes. Index 0 gives the empty
    /// no-owner code; with nothing selected (index -1) the post's original OwnerCode is returned
    /// unchanged.
    /// </summary>
    public string GetRiverOwnerCode {
      get {
        string answer = _currentPost.OwnerCode;
        if ((cbOwnerRivers.SelectedIndex >= 0) && (cbOwnerRivers.SelectedIndex < RiverCodes.Count))
          answer = RiverCodes[cbOwnerRivers.SelectedIndex];
        return answer;
      }
    }
    /// <summary>
    /// Returns -1 when no item is selected, otherwise the code at the same index in UGMSCodes.
    /// </summary>
    public int GetUGMSCode {
      get {
        int answer = -1;
        if ((cbUGMSCode.SelectedIndex >= 0) && (cbUGMSCode.SelectedIndex < UGMSCodes.Count))
          answer=UGMSCodes[cbUGMSCode.SelectedIndex];
        return answer;
      }
    }
    /// <summary>
    /// Same index-to-code lookup as GetUGMSCode, for the height system combo box.
    /// </summary>
    public int GetHeightSystemCode {
      get {
        int answer = -1;
        if ((cbHeightSystem.SelectedIndex >= 0) && (cbHeightSystem.SelectedIndex < HeightSystemCodes.Count))
          answer = HeightSystemCodes[cbHeightSystem.SelectedIndex];
        return answer;
      }
    }
    /// <summary>
    /// Checks the code text with HydroDictionaries.HydroPostCodeIsValid. Reading this property has
    /// a side effect: on success the normalized code from the out parameter is written back into
    /// the code box, so the user sees the form that will be stored.
    /// </summary>
    public LogicString GetPostCode {
      get {
        string CurrentPostCode = itbCode.GetText;
        LogicString answer = new LogicString(false, CurrentPostCode);
        // The out parameter reuses CurrentPostCode, so on failure the returned value is whatever
        // the validator wrote there, not necessarily the typed text.
        if (HydroDictionaries.HydroPostCodeIsValid(CurrentPostCode, out CurrentPostCode)) {
          itbCode.SetText(CurrentPostCode);
          answer = new LogicString(true, CurrentPostCode);
        }
        else answer = new LogicString(false, CurrentPostCode);
        return answer;
      }
    }
    /// <summary>
    /// True only when the code is valid and no other post in _commonPostList has the same code.
    /// Because it calls GetPostCode again, the code box is rewritten once more.
    /// </summary>
    bool IsPostCodeUnique {
      get {
        bool answer = true;
        LogicString CurrentTag = GetPostCode;
        if (CurrentTag.Flag) {
          if (_commonPostList != null) {
            for (int i = 0; i < _commonPostList.Count; i++) {
              if (CurrentTag.Value==_commonPostList[i].Code)
                if (i != CurrentPostIndex) answer = false;
            }
          }
        }
        else answer = false;
        return answer; 
      }
    }           
    public string GetPostName {
      get {
        return itbPostName.GetText;
      }
    }
    /// <summary>
    /// Empty text is accepted and stored as -1. Only nine-character text is parsed, so "000123456"
    /// is parsed to 123456, while "12345" keeps the default-constructed LogicInteger.
    /// </summary>
    public LogicInteger GetTerritoryCode {
      get {        
        LogicInteger answer = new LogicInteger();
        string GivenTerritoryCode = itbTerritoryCode.GetText;
        if (GivenTerritoryCode == string.Empty)
          answer = new LogicInteger(true, -1);
        else if (GivenTerritoryCode.Length==9) answer = Evaluations.GetLogicInteger(GivenTerritoryCode);
        return answer;
      }
    }
    /// <summary>
    /// Same pattern as GetTerritoryCode but for a single character: empty gives (true, -1), one
    /// character is parsed, longer text keeps the default value.
    /// </summary>
    public LogicInteger GetLandscapeZoneCode {
      get {
        LogicInteger answer = new LogicInteger();
        string GivenLandscapeZoneCode = itbLandscapeZoneCode.GetText;
        if (GivenLandscapeZoneCode == string.Empty)
          answer = new LogicInteger(true, -1);
        else if (GivenLandscapeZoneCode.Length == 1) answer = Evaluations.GetLogicInteger(GivenLandscapeZoneCode);
        return answer;
      }
    }
    /// <summary>
    /// Empty text counts as valid and gives NaN, which matches the constructor showing NaN fields
    /// as empty boxes, so an unset value survives an edit unchanged.
    /// </summary>
    public LogicDouble GetDoubleValue(string GivenString) {
      LogicDouble answer = new LogicDouble();
      if (GivenString == string.Empty)
        answer = new LogicDouble(true, double.NaN);
      else answer = Evaluations.GetLogicDouble(GivenString);
      return answer;
    }
    /// <summary>
    /// Returns null only to signal a bad date; empty text and dates in range both give a value.
    /// Callers test HasValue, not the date itself.
    /// </summary>
    public DateTime? GetDateValue(string GivenString) {
      DateTime answer = DateManipulator.FakeDate;
      // An empty box returns the DateManipulator.FakeDate value, which is non-null and therefore
      // passes the HasValue checks.
      if (GivenString == string.Empty) return answer;      
      else {
        answer = DateManipulator.GetDateFromYearAndMonthAndDay(GivenString);
        System.DateTime ThisDay = System.DateTime.Now;
        // Years before 1800 or after the current year are rejected; with a current year of Y, a
        // date in year Y is accepted and one in Y+1 returns null.
        if ((answer.Year < 1800) || (answer.Year > ThisDay.Year)) return null;
      }       
      return answer;
    }
    /// <summary>
    /// Empty text gives (true, -1). Otherwise the text is parsed and the flag is cleared when the
    /// number is outside 1 to 89 inclusive, keeping the parsed value.
    /// </summary>
    public LogicInteger GetAdmCode
    {
      get {
        LogicInteger answer = new LogicInteger();
        string GivenAdmCode= itbAdmCode.GetText;
        if (GivenAdmCode == string.Empty)
          answer = new LogicInteger(true, -1);
        else {
          answer = Evaluations.GetLogicInteger(GivenAdmCode);
          if (answer.Flag) {
            // For example "90" parses to 90 but comes back as (false, 90), and "1" comes back as
            // (true, 1).
            if ((answer.Value<1)||(answer.Value>89)) answer = new LogicInteger(false, answer.Value);
          }
        }
        return answer;
      }
    }
    /// <summary>
    /// Same pattern as GetAdmCode with the range 1800 to the current year, checked against the
    /// clock at each read.
    /// </summary>
    public LogicInteger GetArableDetectYear {
      get {
        LogicInteger answer = new LogicInteger();
        string GivenArableDetectYear = itbArableDetectYear.GetText;
        if (GivenArableDetectYear == string.Empty)
          answer = new LogicInteger(true, -1);
        else {
          answer = Evaluations.GetLogicInteger(GivenArableDetectYear);
          if (answer.Flag) {
            System.DateTime ThisDay = System.DateTime.Now;
            if ((answer.Value < 1800) || (answer.Value > ThisDay.Year)) answer = new LogicInteger(false, answer.Value);
          }
        }
        return answer;
      }
    }
    /// <summary>
    /// Rereads every control and returns a new HydroPost only when all checks pass; any failure
    /// returns null, without saying which field failed. The category, type, department and name
    /// texts are copied as typed, without checks.
    /// </summary>
    public HydroPost GetPostProperties{
      get {
        string CurrentRiverOwnerCode = GetRiverOwnerCode;
        int CurrentUGMSCode = GetUGMSCode;
        LogicString CurrentPostCode = GetPostCode;
        string CurrentPostName = GetPostName;
        LogicDouble CurrentMouthDistance = GetDoubleValue(itbMouthDistance.GetText);
        LogicDouble CurrentSourceDistance = GetDoubleValue(itbSourceDistance.GetText);
        LogicDouble CurrentLatitude = GetDoubleValue(itbLatitude.GetText);
        LogicDouble CurrentLongitude = GetDoubleValue(itbLongitude.GetText);
        LogicInteger CurrentTerritoryCode = GetTerritoryCode;
        LogicInteger CurrentLandscapeZoneCode = GetLandscapeZoneCode;
        LogicDouble CurrentDrainageArea = GetDoubleValue(itbDrainageArea.GetText);
        LogicDouble CurrentNullHeight = GetDoubleValue(itbNullHeight.GetText);        
        DateTime? CurrentOpenDate = GetDateValue(itbOpenDate.GetText);
        DateTime? CurrentCloseDate = GetDateValue(itbCloseDate.GetText);
        DateTime? CurrentReopeningDate = GetDateValue(itbReopeningDate.GetText);
        LogicInteger CurrentAdmCode = GetAdmCode;
        string CurrentCategoryCode = itbCategoryCode.GetText;
        string CurrentTypeCode = itbTypeCode.GetText;
        string CurrentDepartmentCode = itbDepartmentCode.GetText;
        string CurrentDepartmentName = itbDepartmentName.GetText;
        LogicDouble CurrentAverageWatershedHeight = GetDoubleValue(itbAverageWatershedHeight.GetText);
        LogicDouble CurrentAverageWatershedSlope = GetDoubleValue(itbAverageWatershedSlope.GetText);
        LogicDouble CurrentRiverBedNetworkDensity = GetDoubleValue(itbRiverBedNetworkDensity.GetText);
        LogicDouble CurrentLakeDensity = GetDoubleValue(itbLakeDensity.GetText);
        LogicDouble CurrentWetlandDensity= GetDoubleValue(itbWetlandDensity.GetText);
        LogicDouble CurrentForestDensity = GetDoubleValue(itbForestDensity.GetText);
        LogicDouble CurrentArableDensity = GetDoubleValue(itbArableDensity.GetText);
        LogicDouble CurrentGlaciationDensity = GetDoubleValue(itbGlaciationDensity.GetText);
        LogicDouble CurrentDrainLandArea = GetDoubleValue(itbDrainLandArea.GetText);
        LogicDouble CurrentDrainForestArea = GetDoubleValue(itbDrainForestArea.GetText);
        LogicDouble CurrentTundraDensity = GetDoubleValue(itbTundraDensity.GetText);
        LogicInteger CurrentArableDetectYear = GetArableDetectYear;
        LogicDouble CurrentAverageRiverSlope = GetDoubleValue(itbAverageRiverSlope.GetText);
        LogicDouble CurrentWeightedRiverSlope= GetDoubleValue(itbWeightedRiverSlope.GetText);

        // The result reuses the edited post's Id, so the caller receives a replacement object
        // rather than a modified _currentPost.
        HydroPost answer = new HydroPost(_currentPost.GetId);

        // && stops at the first false term, so IsPostCodeUnique, which reruns GetPostCode, is only
        // read when the code is already valid.
        if ((CurrentPostCode.Flag)
          &&(IsPostCodeUnique)
          && (CurrentMouthDistance.Flag)
          && (CurrentSourceDistance.Flag)
          && (CurrentLatitude.Flag)
          && (CurrentLongitude.Flag)
          && (CurrentTerritoryCode.Flag)
          && (CurrentLandscapeZoneCode.Flag)
          && (CurrentDrainageArea.Flag)
          && (CurrentNullHeight.Flag)
          && (CurrentOpenDate.HasValue)
          && (CurrentCloseDate.HasValue)
          && (CurrentReopeningDate.HasValue)
          && (CurrentAdmCode.Flag)
          && (CurrentAverageWatershedHeight.Flag)
          && (CurrentAverageWatershedSlope.Flag)
          && (CurrentRiverBedNetworkDensity.Flag)
          && (CurrentLakeDensity.Flag)
          && (CurrentWetlandDensity.Flag)
          && (CurrentForestDensity.Flag)
          && (CurrentArableDensity.Flag)
          && (CurrentGlaciationDensity.Flag)
          && (CurrentDrainLandArea.Flag)
          && (CurrentDrainForestArea.Flag)
          && (CurrentTundraDensity.Flag)
          && (CurrentArableDetectYear.Flag)
          && (CurrentAverageRiverSlope.Flag)
          && (CurrentWeightedRiverSlope.Flag)
          ) {
          answer.IsValid = true;
          answer.Code = CurrentPostCode.Value;
          answer.PostName = CurrentPostName;
          answer.OwnerCode = CurrentRiverOwnerCode;
          answer.MouthDistance = CurrentMouthDistance.Value;
          answer.SourceDistance = CurrentSourceDistance.Value;
          answer.Latitude = CurrentLatitude.Value;
          answer.Longitude = CurrentLongitude.Value;
          // Non-negative codes are padded back to nine digits, so a typed "000123456" parsed to
          // 123456 is stored as "000123456" again. The -1 from an empty box takes the other
          // branch.
          answer.TerritoryCode = (CurrentTerritoryCode.Value >= 0) ? CurrentTerritoryCode.Value.ToString("D9") : Strings.GetStringFromInteger(CurrentTerritoryCode.Value, true);
          answer.LandscapeZoneCode = Strings.GetStringFromInteger(CurrentLandscapeZoneCode.Value, true);
          answer.DrainageArea = CurrentDrainageArea.Value;
          answer.NullHeight = CurrentNullHeight.Value;
          // Read here rather than with the other values above, because the height system combo box
          // takes no part in the checks.
          answer.HeightSystemCode = GetHeightSystemCode;
          answer.OpenDate = CurrentOpenDate.Value;
          answer.CloseDate = CurrentCloseDate.Value;
          answer.ReopeningDate = CurrentReopeningDate.Value;
          answer.AdmCode = CurrentAdmCode.Value;
          answer.UGMSCode = CurrentUGMSCode;
          answer.CategoryCode = CurrentCategoryCode;
          answer.TypeCode = CurrentTypeCode;
          answer.DepartmentCode = CurrentDepartmentCode;
          answer.DepartmentName = CurrentDepartmentName;
          answer.AverageWatershedHeight = CurrentAverageWatershedHeight.Value;
          answer.AverageWatershedSlope = CurrentAverageWatershedSlope.Value;
          answer.RiverBedNetworkDensity = CurrentRiverBedNetworkDensity.Value;
          answer.LakeDensity = CurrentLakeDensity.Value;
          answer.WetlandDensity = CurrentWetlandDensity.Value;
          answer.ForestDensity = CurrentForestDensity.Value;
          answer.ArableDensity = CurrentArableDensity.Value;
          answer.GlaciationDensity = CurrentGlaciationDensity.Value;
          answer.DrainLandArea = CurrentDrainLandArea.Value;
          answer.DrainForestArea = CurrentDrainForestArea.Value;
          answer.TundraDensity = CurrentTundraDensity.Value;
          answer.ArableDetectYear = CurrentArableDetectYear.Value;
          answer.AverageRiverSlope = CurrentAverageRiverSlope.Value;
          answer.WeightedRiverSlope = CurrentWeightedRiverSlope.Value;
        }
        else {
          // Null signals failure to the caller; the partly built answer is dropped.
          answer = null;
        }
        return answer;
      }
    }
    /// <summary>
    /// Fills all controls from CurrentPost, builds the three combo boxes from CommonRiverList and
    /// the HydroDictionaries tables, lays out four tabs and the OK/Cancel buttons. RiverMinWidth
    /// sets the owner combo box width and several text box widths.
    /// </summary>
    public Dialog_PostProperties(HydroPost CurrentPost, List<River> CommonRiverList, List<HydroPost> CommonPostList, double RiverMinWidth) {
      this.Title = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Title);
      _commonPostList = CommonPostList;
      // Finds the edited post in the shared list by code; if several entries share the code, the
      // last match wins, and none leaves -1.
      for (int i = 0; i < _commonPostList.Count; i++) {
        if (CurrentPost.Code== _commonPostList[i].Code)
        { CurrentPostIndex = i; }
      }
      _currentPost = CurrentPost;
      // Each input box gets a label from the resource table, an initial text and a width value.
      itbCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Code), CurrentPost.Code, RiverMinWidth);
      itbPostName = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_PostName), CurrentPost.PostName, RiverMinWidth);
      // NaN numeric fields are shown as empty boxes; GetDoubleValue turns an empty box back into
      // NaN, so both directions agree.
      if (Double.IsNaN(CurrentPost.MouthDistance))
        itbMouthDistance = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_MouthDistance), string.Empty, RiverMinWidth);
      else itbMouthDistance = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_MouthDistance), Strings.GetStringFromDouble(CurrentPost.MouthDistance), RiverMinWidth);
      if (Double.IsNaN(CurrentPost.SourceDistance))
        itbSourceDistance = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_SourceDistance), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbSourceDistance = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_SourceDistance), Strings.GetStringFromDouble(CurrentPost.SourceDistance), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.Latitude))
        itbLatitude = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Latitude), string.Empty, RiverMinWidth);
      else itbLatitude = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Latitude), Strings.GetStringFromDouble(CurrentPost.Latitude), RiverMinWidth);
      if (Double.IsNaN(CurrentPost.Longitude))
        itbLongitude = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Longitude), string.Empty, RiverMinWidth);
      else itbLongitude = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Longitude), Strings.GetStringFromDouble(CurrentPost.Longitude), RiverMinWidth);
      // Territory and landscape codes are stored as strings on the post and shown as they are,
      // without conversion.
      itbTerritoryCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_TerritoryCode), CurrentPost.TerritoryCode, MAX_UGMS_COMBOBOX_WIDTH);
      itbLandscapeZoneCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_LandscapeZoneCode), CurrentPost.LandscapeZoneCode, MAX_UGMS_COMBOBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.DrainageArea))
        itbDrainageArea = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DrainageArea), string.Empty, MAX_UGMS_COMBOBOX_WIDTH);
      else itbDrainageArea = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DrainageArea), Strings.GetStringFromDouble(CurrentPost.DrainageArea), MAX_UGMS_COMBOBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.NullHeight))
        itbNullHeight = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_NullHeight), string.Empty, MAX_UGMS_COMBOBOX_WIDTH);
      else itbNullHeight = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_NullHeight), Strings.GetStringFromDouble(CurrentPost.NullHeight), MAX_UGMS_COMBOBOX_WIDTH);
      // Dates are formatted with DateManipulator and read back by GetDateValue through
      // DateManipulator.GetDateFromYearAndMonthAndDay.
      itbOpenDate = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_OpenDate), DateManipulator.GetYearAndMonthAndDayFromDate(CurrentPost.OpenDate), RiverMinWidth);
      itbCloseDate = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_CloseDate), DateManipulator.GetYearAndMonthAndDayFromDate(CurrentPost.CloseDate), RiverMinWidth);
      itbReopeningDate = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_ReopeningDate), DateManipulator.GetYearAndMonthAndDayFromDate(CurrentPost.ReopeningDate), RiverMinWidth);
      // The integer AdmCode is converted with Strings.GetStringFromInteger; GetAdmCode reads it
      // back and maps empty text to -1.
      itbAdmCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AdmCode), Strings.GetStringFromInteger(CurrentPost.AdmCode, true), MAX_UGMS_COMBOBOX_WIDTH);
      itbCategoryCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_CategoryCode), CurrentPost.CategoryCode, MAX_UGMS_COMBOBOX_WIDTH);
      itbTypeCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_TypeCode), CurrentPost.TypeCode, MAX_UGMS_COMBOBOX_WIDTH);
      itbDepartmentCode = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DepartmentCode), CurrentPost.DepartmentCode, MAX_UGMS_COMBOBOX_WIDTH);
      itbDepartmentName = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DepartmentName), CurrentPost.DepartmentName, MAX_UGMS_COMBOBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.AverageWatershedHeight))
        itbAverageWatershedHeight = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AverageWatershedHeight), string.Empty, MAX_UGMS_COMBOBOX_WIDTH);
      else itbAverageWatershedHeight = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AverageWatershedHeight), Strings.GetStringFromDouble(CurrentPost.AverageWatershedHeight), MAX_UGMS_COMBOBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.AverageWatershedSlope))
        itbAverageWatershedSlope = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AverageWatershedSlope), string.Empty, MAX_UGMS_COMBOBOX_WIDTH);
      else itbAverageWatershedSlope = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AverageWatershedSlope), Strings.GetStringFromDouble(CurrentPost.AverageWatershedSlope), MAX_UGMS_COMBOBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.RiverBedNetworkDensity))
        itbRiverBedNetworkDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_RiverBedNetworkDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbRiverBedNetworkDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_RiverBedNetworkDensity), Strings.GetStringFromDouble(CurrentPost.RiverBedNetworkDensity), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.LakeDensity))
        itbLakeDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_LakeDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbLakeDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_LakeDensity), Strings.GetStringFromDouble(CurrentPost.LakeDensity), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.WetlandDensity))
        itbWetlandDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_WetlandDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbWetlandDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_WetlandDensity), Strings.GetStringFromDouble(CurrentPost.WetlandDensity), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.ForestDensity))
        itbForestDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_ForestDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbForestDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_ForestDensity), Strings.GetStringFromDouble(CurrentPost.ForestDensity), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.ArableDensity))
        itbArableDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_ArableDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbArableDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_ArableDensity), Strings.GetStringFromDouble(CurrentPost.ArableDensity), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.GlaciationDensity))
        itbGlaciationDensity  = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_GlaciationDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbGlaciationDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_GlaciationDensity), Strings.GetStringFromDouble(CurrentPost.GlaciationDensity), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.DrainLandArea))
        itbDrainLandArea = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DrainLandArea), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbDrainLandArea = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DrainLandArea), Strings.GetStringFromDouble(CurrentPost.DrainLandArea), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.DrainForestArea))
        itbDrainForestArea = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DrainForestArea), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbDrainForestArea = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_DrainForestArea), Strings.GetStringFromDouble(CurrentPost.DrainForestArea), MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.TundraDensity))
        itbTundraDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_TundraDensity), string.Empty, MAX_TEXTBOX_WIDTH);
      else itbTundraDensity = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_TundraDensity), Strings.GetStringFromDouble(CurrentPost.TundraDensity),MAX_TEXTBOX_WIDTH);
      itbArableDetectYear = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_ArableDetectYear), Strings.GetStringFromInteger(CurrentPost.ArableDetectYear,true),MAX_TEXTBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.AverageRiverSlope))
        itbAverageRiverSlope = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AverageRiverSlope), string.Empty, MAX_UGMS_COMBOBOX_WIDTH);
      else itbAverageRiverSlope = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_AverageRiverSlope), Strings.GetStringFromDouble(CurrentPost.AverageRiverSlope), MAX_UGMS_COMBOBOX_WIDTH);
      if (Double.IsNaN(CurrentPost.WeightedRiverSlope))
        itbWeightedRiverSlope = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_WeightedRiverSlope), string.Empty, MAX_UGMS_COMBOBOX_WIDTH);
      else itbWeightedRiverSlope = new InputTextBox(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_WeightedRiverSlope), Strings.GetStringFromDouble(CurrentPost.WeightedRiverSlope), MAX_UGMS_COMBOBOX_WIDTH);
      // The no-owner entry sits at index 0 of both lists, which is why CurrentIndex starts at 1
      // for real rivers.
      RiverCodes.Add(string.Empty);
      OwnerRiverList.Add(Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_SelectOwnerRiver_NoOwner));
      int CurrentIndex = 1;
      int OwnerRiverIndex = -1;
      // Sorts the caller's list in place, using River's own ordering, so the combo box lists
      // rivers in that order.
      CommonRiverList.Sort();
      foreach (River AnyRiver in CommonRiverList)
      {
        // Only nine-character codes are listed, and a code already added is skipped, so RiverCodes
        // and OwnerRiverList stay the same length and in step.
        if ((AnyRiver.Code.Length == 9) && (!RiverCodes.Contains(AnyRiver.Code)))
        {
          RiverCodes.Add(AnyRiver.Code);
          // Records the combo box index of the current owner; it stays -1 when the owner code is
          // empty or not among the listed rivers.
          if (AnyRiver.Code == CurrentPost.OwnerCode) OwnerRiverIndex=CurrentIndex;
          OwnerRiverList.Add(AnyRiver.Code + " | " + AnyRiver.Name);
          CurrentIndex++;
        }
      }
      cbOwnerRivers = new ComboBox();
      cbOwnerRivers.MinWidth = RiverMinWidth;
      cbOwnerRivers.MaxWidth = RiverMinWidth;
      foreach (string AnyRiverString in OwnerRiverList)
        cbOwnerRivers.Items.Add(AnyRiverString);
      // An index of -1 leaves nothing selected, which makes GetRiverOwnerCode fall back to the
      // original OwnerCode.
      cbOwnerRivers.SelectedIndex = OwnerRiverIndex;

      CurrentIndex = 0;
      // Defaults to 0, so when the post's UGMS code is not in the table the first entry is
      // preselected and will be stored on OK.
      int UGMSCodeIndex = 0;
      // Codes and labels are appended in the dictionary's enumeration order, and the combo box
      // items below are added from the label list in the same order, keeping indexes aligned.
      foreach (KeyValuePair<int, Zenravo.HydroMaster.Resource.Key> AnyPair in HydroDictionaries.UGMSCode) {        
          UGMSCodes.Add(AnyPair.Key);
          UGMSCodeList.Add(AnyPair.Key.ToString() + "  " + Zenravo.HydroMaster.Resource.Text(AnyPair.Value));
          if (CurrentPost.UGMSCode==AnyPair.Key) UGMSCodeIndex=CurrentIndex;
          CurrentIndex++;
      }
      cbUGMSCode = new ComboBox();

      foreach (string AnyCodeString in UGMSCodeList)
        cbUGMSCode.Items.Add(AnyCodeString);
      cbUGMSCode.SelectedIndex = UGMSCodeIndex;
      cbUGMSCode.MinWidth = MAX_UGMS_COMBOBOX_WIDTH;
      cbUGMSCode.MaxWidth = MAX_UGMS_COMBOBOX_WIDTH;

      CurrentIndex = 0;
      // Same as the UGMS list: an unknown height system code preselects the first entry.
      int HeightSystemCodeIndex = 0;
      foreach (KeyValuePair<int, Zenravo.HydroMaster.Resource.Key> AnyPair in HydroDictionaries.HeightSystemCode)
      {
        HeightSystemCodes.Add(AnyPair.Key);
        HeightSystemList.Add(AnyPair.Key.ToString() + "  " + Zenravo.HydroMaster.Resource.Text(AnyPair.Value));
        if (CurrentPost.HeightSystemCode == AnyPair.Key) HeightSystemCodeIndex = CurrentIndex;
        CurrentIndex++;
      }
      cbHeightSystem = new ComboBox();

      foreach (string AnyCodeString in HeightSystemList)
        cbHeightSystem.Items.Add(AnyCodeString);
      cbHeightSystem.SelectedIndex = HeightSystemCodeIndex;
      cbHeightSystem.MinWidth = MAX_HEIGHTSYSTEM_COMBOBOX_WIDTH;
      cbHeightSystem.MaxWidth = MAX_HEIGHTSYSTEM_COMBOBOX_WIDTH;

      // Four tabs: common data, administrative data, natural properties and area distribution.
      // Every control must be placed in exactly one tab to be shown.
      tcPostProperties = new TabControl();
      TabItem tiCommon = new TabItem();
      TextBlock tbCommon = new TextBlock();
      tbCommon.Text = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Tab_Common);
      tiCommon.Header = tbCommon;
      // The second argument matches the eight rows filled below in column 0.
      ConfiguredGrid gridCommon = new ConfiguredGrid(1, 8);
      gridCommon.Children.Add(itbCode);
      Grid.SetRow(itbCode, 0);
      Grid.SetColumn(itbCode, 0);
      gridCommon.Children.Add(itbPostName);
      Grid.SetRow(itbPostName, 1);
      Grid.SetColumn(itbCode, 0);
      // The owner combo box shares one grid row with its label through a two-cell horizontal
      // panel; the UGMS and height system rows repeat this layout.
      HorizontalPanel hpOwnerRiver = new HorizontalPanel(2);
      TextBlock tbOwnerName = new TextBlock();
      tbOwnerName.Text = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_OwnerCode);
      hpOwnerRiver.Fill(tbOwnerName, 0);
      hpOwnerRiver.Fill(cbOwnerRivers, 1);
      cbOwnerRivers.HorizontalAlignment = HorizontalAlignment.Right;
      hpOwnerRiver.HorizontalAlignment = HorizontalAlignment.Stretch;
      gridCommon.Children.Add(hpOwnerRiver);
      Grid.SetRow(hpOwnerRiver, 2);
      Grid.SetColumn(hpOwnerRiver, 0);
      gridCommon.Children.Add(itbLatitude);
      Grid.SetRow(itbLatitude, 3);
      Grid.SetColumn(itbLatitude, 0);
      gridCommon.Children.Add(itbLongitude);
      Grid.SetRow(itbLongitude, 4);
      Grid.SetColumn(itbLongitude, 0);
      gridCommon.Children.Add(itbOpenDate);
      Grid.SetRow(itbOpenDate, 5);
      Grid.SetColumn(itbOpenDate, 0);
      gridCommon.Children.Add(itbCloseDate);
      Grid.SetRow(itbCloseDate, 6);
      Grid.SetColumn(itbCloseDate, 0);
      gridCommon.Children.Add(itbReopeningDate);
      Grid.SetRow(itbReopeningDate, 7);
      Grid.SetColumn(itbReopeningDate, 0);
    
      tiCommon.Content = gridCommon;

      TabItem tiAdm = new TabItem();
      TextBlock tbAdm = new TextBlock();
      tbAdm.Text = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Tab_Adm);
      tiAdm.Header = tbAdm;
      ConfiguredGrid gridAdm = new ConfiguredGrid(1, 6);
      gridAdm.Children.Add(itbAdmCode);
      Grid.SetRow(itbAdmCode, 0);
      Grid.SetColumn(itbAdmCode, 0);
      HorizontalPanel hpUGMSCode = new HorizontalPanel(2);
      TextBlock tbUGMSCode = new TextBlock();
      tbUGMSCode.Text = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_UGMSCode);
      hpUGMSCode.Fill(tbUGMSCode, 0);
      hpUGMSCode.Fill(cbUGMSCode, 1);
      cbUGMSCode.HorizontalAlignment = HorizontalAlignment.Right;
      hpUGMSCode.HorizontalAlignment = HorizontalAlignment.Stretch;
      gridAdm.Children.Add(hpUGMSCode);
      Grid.SetRow(hpUGMSCode, 1);
      Grid.SetColumn(hpUGMSCode, 0);
      gridAdm.Children.Add(itbCategoryCode);
      Grid.SetRow(itbCategoryCode, 2);
      Grid.SetColumn(itbCategoryCode, 0);
      gridAdm.Children.Add(itbTypeCode);
      Grid.SetRow(itbTypeCode, 3);
      Grid.SetColumn(itbTypeCode, 0);
      gridAdm.Children.Add(itbDepartmentCode);
      Grid.SetRow(itbDepartmentCode, 4);
      Grid.SetColumn(itbDepartmentCode, 0);
      gridAdm.Children.Add(itbDepartmentName);
      Grid.SetRow(itbDepartmentName, 5);
      Grid.SetColumn(itbDepartmentName, 0);
      tiAdm.Content = gridAdm;

      TabItem tiNatureProperties = new TabItem();
      TextBlock tbNatureProperties = new TextBlock();
      tbNatureProperties.Text = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Tab_NatureProperties);
      tiNatureProperties.Header = tbNatureProperties;
      ConfiguredGrid gridNatureProperties = new ConfiguredGrid(1, 9);
      gridNatureProperties.Children.Add(itbTerritoryCode);
      Grid.SetRow(itbTerritoryCode, 0);
      Grid.SetColumn(itbTerritoryCode, 0);
      gridNatureProperties.Children.Add(itbLandscapeZoneCode);
      Grid.SetRow(itbLandscapeZoneCode, 1);
      Grid.SetColumn(itbLandscapeZoneCode, 0);
      gridNatureProperties.Children.Add(itbDrainageArea);
      Grid.SetRow(itbDrainageArea, 2);
      Grid.SetColumn(itbDrainageArea, 0);
      gridNatureProperties.Children.Add(itbAverageWatershedHeight);
      Grid.SetRow(itbAverageWatershedHeight, 3);
      Grid.SetColumn(itbAverageWatershedHeight, 0);
      gridNatureProperties.Children.Add(itbAverageWatershedSlope);
      Grid.SetRow(itbAverageWatershedSlope, 4);
      Grid.SetColumn(itbAverageWatershedSlope, 0);
      gridNatureProperties.Children.Add(itbAverageRiverSlope);
      Grid.SetRow(itbAverageRiverSlope, 5);
      Grid.SetColumn(itbAverageRiverSlope, 0);
      gridNatureProperties.Children.Add(itbWeightedRiverSlope);
      Grid.SetRow(itbWeightedRiverSlope, 6);
      Grid.SetColumn(itbWeightedRiverSlope, 0);
      gridNatureProperties.Children.Add(itbNullHeight);
      Grid.SetRow(itbNullHeight, 7);
      Grid.SetColumn(itbNullHeight, 0);
      HorizontalPanel hpHeightSystemCode = new HorizontalPanel(2);
      TextBlock tbHeightSystemCode = new TextBlock();
      tbHeightSystemCode.Text = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_HeightSystemCode);
      hpHeightSystemCode.Fill(tbHeightSystemCode, 0);
      hpHeightSystemCode.Fill(cbHeightSystem, 1);
      cbHeightSystem.HorizontalAlignment = HorizontalAlignment.Right;
      hpHeightSystemCode.HorizontalAlignment = HorizontalAlignment.Stretch;
      gridNatureProperties.Children.Add(hpHeightSystemCode);
      Grid.SetRow(hpHeightSystemCode, 8);
      Grid.SetColumn(hpHeightSystemCode, 0);

      tiNatureProperties.Content = gridNatureProperties;

      TabItem tiAreaDistribution = new TabItem();
      TextBlock tbAreaDistribution = new TextBlock();
      tbAreaDistribution.Text= Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Dialog_PostProperties_Tab_AreaDistribution);
      tiAreaDistribution.Header = tbAreaDistribution;
      // The only grid using two columns: five density and area boxes in column 0 and five in
      // column 1, rows 0 to 4.
      ConfiguredGrid gridAreaDistribution = new ConfiguredGrid(2,5);
      gridAreaDistribution.Children.Add(itbRiverBedNetworkDensity);
      Grid.SetRow(itbRiverBedNetworkDensity, 0);
      Grid.SetColumn(itbRiverBedNetworkDensity, 0);
      gridAreaDistribution.Children.Add(itbLakeDensity);
      Grid.SetRow(itbLakeDensity, 1);
      Grid.SetColumn(itbLakeDensity, 0);
      gridAreaDistribution.Children.Add(itbWetlandDensity);
      Grid.SetRow(itbWetlandDensity, 2);
      Grid.SetColumn(itbWetlandDensity, 0);
      gridAreaDistribution.Children.Add(itbDrainLandArea);
      Grid.SetRow(itbDrainLandArea, 3);
      Grid.SetColumn(itbDrainLandArea, 0);
      gridAreaDistribution.Children.Add(itbDrainForestArea);
      Grid.SetRow(itbDrainForestArea, 4);
      Grid.SetColumn(itbDrainForestArea, 0);
      gridAreaDistribution.Children.Add(itbForestDensity);
      Grid.SetRow(itbForestDensity, 0);
      Grid.SetColumn(itbForestDensity, 1);
      gridAreaDistribution.Children.Add(itbTundraDensity);
      Grid.SetRow(itbTundraDensity, 1);
      Grid.SetColumn(itbTundraDensity, 1);
      gridAreaDistribution.Children.Add(itbGlaciationDensity);
      Grid.SetRow(itbGlaciationDensity, 2);
      Grid.SetColumn(itbGlaciationDensity, 1);
      gridAreaDistribution.Children.Add(itbArableDensity);
      Grid.SetRow(itbArableDensity, 3);
      Grid.SetColumn(itbArableDensity, 1);
      gridAreaDistribution.Children.Add(itbArableDetectYear);
      Grid.SetRow(itbArableDetectYear, 4);
      Grid.SetColumn(itbArableDetectYear, 1);
      tiAreaDistribution.Content = gridAreaDistribution;

      // The order of these additions sets the left-to-right order of the tabs.
      tcPostProperties.Items.Add(tiCommon);
      tcPostProperties.Items.Add(tiAdm);
      tcPostProperties.Items.Add(tiNatureProperties);
      tcPostProperties.Items.Add(tiAreaDistribution);      
      SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);
      // Only the click handlers decide the close result; nothing else in the dialog closes it.
      btnOK.Click += new RoutedEventHandler(btnOKOnClick);
      btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);
      HorizontalPanel hpButtons = new HorizontalPanel(2);
      hpButtons.Fill(btnOK, 0);
      hpButtons.Fill(btnCancel, 1);      
      // The tabs fill the upper cell of the vertical panel and the buttons the lower one.
      VerticalPanel vpGlobal = new VerticalPanel(2);      
      vpGlobal.Fill(tcPostProperties, 0);
      vpGlobal.Fill(hpButtons, 1);
      this.Content = vpGlobal;
    }
    /// <summary>
    /// Runs the checks one by one and stops at the first failure, so the user sees one message at a
    /// time. The order here sets which message wins when several fields are wrong; the set of
    /// checks matches GetPostProperties.
    /// </summary>
    void btnOKOnClick(object sender, RoutedEventArgs args)
    {
      string Message = string.Empty;
      // GetPostCode is read first, and IsPostCodeUnique reads it again; both rewrite the code box
      // with the normalized code on success.
      if (!GetPostCode.Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectPostCode); }
      else if (!IsPostCodeUnique)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_PostCodeAlreadyExists); }
      else if (!GetTerritoryCode.Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectTerritoryCode); }
      else if (!GetLandscapeZoneCode.Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectLandscapeZoneCode); }
      else if (!GetAdmCode.Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectAdmCode); }
      else if (!GetDateValue(itbOpenDate.GetText).HasValue)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectDateOpen); }
      else if (!GetDateValue(itbCloseDate.GetText).HasValue)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectDateClose); }
      else if (!GetDateValue(itbReopeningDate.GetText).HasValue)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectDateReopening); }
      else if (!GetArableDetectYear.Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_IncorrectDateArableDetect); }
      else if (!GetDoubleValue(itbMouthDistance.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_MouthDistance); }
      else if (!GetDoubleValue(itbSourceDistance.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_SourceDistance); }
      else if (!GetDoubleValue(itbLatitude.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_Latitude); }
      else if (!GetDoubleValue(itbLongitude.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_Longitude); }
      else if (!GetDoubleValue(itbDrainageArea.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_AreaTotal); }
      else if (!GetDoubleValue(itbNullHeight.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_NullHeight); }
      else if (!GetDoubleValue(itbAverageWatershedHeight.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_AverageWatershedHeight); }
      else if (!GetDoubleValue(itbAverageWatershedSlope.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_AverageWatershedSlope); }
      else if (!GetDoubleValue(itbAverageRiverSlope.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_AverageRiverSlope); }
      else if (!GetDoubleValue(itbWeightedRiverSlope.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_WeightedRiverSlope); }
      else if (!GetDoubleValue(itbRiverBedNetworkDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_RiverBedNetworkDensity); }
      else if (!GetDoubleValue(itbLakeDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_LakeDensity); }
      else if (!GetDoubleValue(itbWetlandDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_WetlandDensity); }
      else if (!GetDoubleValue(itbForestDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_ForestDensity); }
      else if (!GetDoubleValue(itbTundraDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_TundraDensity); }
      else if (!GetDoubleValue(itbGlaciationDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_GlaciationDensity); }
      else if (!GetDoubleValue(itbArableDensity.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_ArableDensity); }
      else if (!GetDoubleValue(itbDrainLandArea.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_DrainLandArea); }
      else if (!GetDoubleValue(itbDrainForestArea.GetText).Flag)
      { Message = Zenravo.HydroMaster.Resource.Text(Zenravo.HydroMaster.Resource.Key.Message_UnableConvertValue_DrainForestArea); }

      // An empty Message means no check failed. The dialog then closes with an OK result, and a
      // following GetPostProperties read passes the same checks.
      if (Message == string.Empty)
      {
        CloseResult = DialogCloseResult.OK;
        DialogResult = true;
        Close();
      }
      else
      {
        // On failure an error box is shown modally and the editor stays open with the user's input
        // intact.
        MessageDLG dlgError = new MessageDLG(Message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
        dlgError.ShowDialog();
      }
    }
    /// <summary>
    /// Closes without reading or checking any field, so invalid input does not block cancelling.
    /// </summary>
    void btnCancelOnClick(object sender, RoutedEventArgs args)
    {
      CloseResult = DialogCloseResult.Cancel;
      DialogResult = false;
      Close();
    }
  }
}
