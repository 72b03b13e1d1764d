/*
 * Drives the main window of a single-database editor: it holds the list with the open database's
 * view model, the view shown for it, the menu, and the WPF routed commands behind every menu
 * entry. File commands (create, open, save, save as, close, HCD import and export, exit) are
 * handled here. Creating, opening, exiting and window closing all go through Close_Execute before
 * the database is replaced or the window closes. After each change of the open database,
 * BindCommands recreates the command bindings and BuildMenu rebuilds the menu and attaches them,
 * so data and evaluation commands go to the open database's view model, or to disabled handlers
 * here when none is open. Every access uses index 0, and Create and Open only add when the list is
 * empty, so at most one database is held at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenravo.Common;
using Zenravo.Common.StringHandle;
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.Views;


namespace Zenravo.HydroMaster.WPF.ViewModels
{
	/// <summary>
	/// Property setters raise OnPropertyChanged, inherited from ViewModelBase, with the property's
	/// name so bound controls pick up the new value.
	/// </summary>
	public class MainViewModel : ViewModelBase
	{
		#region Menu commands\and their bindings

		#region Главное меню и сабменю

		/// <summary>
		/// Identifiers passed as the third argument to MenuCreator.CreateMenuItem in BuildMenu, one
		/// per menu entry. FILE, DATA, RIVERS, POSTS, OBSERVED_DATA, PROLONGED_DATA, EVALUATIONS,
		/// VIEW and HELP belong to headers that are created with no command and only hold
		/// sub-items.
		/// </summary>
		private const string COMMAND_FILE = "FILE";
		private const string COMMAND_CREATE = "CREATE";
		private const string COMMAND_OPEN = "OPEN";
		private const string COMMAND_SAVE = "SAVE";
		private const string COMMAND_WRITE_AS = "WRITE_AS";
		private const string COMMAND_CLOSE = "CLOSE";
		private const string COMMAND_IMPORT = "IMPORT";
		private const string COMMAND_EXPORT = "EXPORT";
		private const string COMMAND_EXIT = "EXIT";

		private const string COMMAND_DATA = "DATA";
		private const string COMMAND_RIVERS = "RIVERS";
		private const string COMMAND_RIVERS_ADD = "ADD_RIVER";
		private const string COMMAND_RIVERS_ERASE = "ERASE_RIVER";
		private const string COMMAND_RIVERS_LINKS = "SHOW_RIVER_LINKS";
		private const string COMMAND_RIVERS_PROPERTIES = "RIVER_PROPERTIES";

		private const string COMMAND_POSTS = "POSTS";
		private const string COMMAND_POSTS_ADD = "ADD_POST";
		private const string COMMAND_POSTS_ERASE = "ERASE_POST";
		private const string COMMAND_POSTS_PROPERTIES = "POST_PROPERTIES";

		private const string COMMAND_OBSERVED_DATA = "OBSERVED_DATA";
		private const string COMMAND_OBSERVED_DATA_ADD = "ADD_OBSERVED_DATA";
		private const string COMMAND_OBSERVED_DATA_ERASE = "ERASE_OBSERVED_DATA";

		private const string COMMAND_PROLONGED_DATA = "PROLONGED_DATA";
		private const string COMMAND_PROLONGED_DATA_DELETE_ALL = "DELETE_ALL_PROLONGED_DATA";

		private const string COMMAND_EVALUATIONS = "EVALUATIONS";
		private const string COMMAND_EVALUATIONS_DATA_LINE_COUNT = "DATA_LINE_COUNT";
		private const string COMMAND_EVALUATIONS_CORRELATION_MATRIX = "CORRELATION_MATRIX";
		private const string COMMAND_DIFFERENCE_INTEGRAL_CURVE = "DIFFERENCE_INTEGRAL_CURVE";
		private const string COMMAND_PROLONG_DATA = "PROLONG_DATA";

		private const string COMMAND_VIEW = "VIEW";
		private const string COMMAND_VIEW_TOLERANCE = "TOLERANCE";
		private const string COMMAND_VIEW_COLLAPSE = "COLLAPSE";
		private const string COMMAND_VIEW_EXPAND = "EXPAND";

		private const string COMMAND_HELP = "HELP";
		private const string COMMAND_HELP_ABOUT = "ABOUT";

		#endregion

		/// <summary>
		/// Each menu action has a RoutedCommand owned by MainWindow plus a CommandBinding field.
		/// The bindings start out empty and are replaced by BindCommands in the constructor and
		/// after every change of the open database; the RoutedCommand objects stay the same for the
		/// life of the view model, so only the bindings decide which handler runs.
		/// </summary>
		public RoutedCommand Command_Create = new RoutedCommand("Create", typeof(MainWindow));
		public CommandBinding bindCreate = new CommandBinding();

		public RoutedCommand Command_Open = new RoutedCommand("Open", typeof(MainWindow));
		public CommandBinding bindOpen = new CommandBinding();

		public RoutedCommand Command_Save = new RoutedCommand("Save", typeof(MainWindow));
		public CommandBinding bindSave = new CommandBinding();

		public RoutedCommand Command_WriteAs = new RoutedCommand("WriteAs", typeof(MainWindow));
		public CommandBinding bindWriteAs = new CommandBinding();

		public RoutedCommand Command_Close = new RoutedCommand("Close", typeof(MainWindow));
		public CommandBinding bindClose = new CommandBinding();

		public RoutedCommand Command_ImportHCD = new RoutedCommand("ImportHCD", typeof(MainWindow));
		public CommandBinding bindImportHCD = new CommandBinding();

		public RoutedCommand Command_ExportHCD = new RoutedCommand("ExportHCD", typeof(MainWindow));
		public CommandBinding bindExportHCD = new CommandBinding();

		public RoutedCommand Command_Exit = new RoutedCommand("Close", typeof(MainWindow));
		public CommandBinding bindExit = new CommandBinding();

		public RoutedCommand Command_AddRiver = new RoutedCommand("AddRiver", typeof(MainWindow));
		public CommandBinding bindAddRiver = new CommandBinding();

		public RoutedCommand Command_EraseRivers = new RoutedCommand("EraseRivers", typeof(MainWindow));
		public CommandBinding bindEraseRivers = new CommandBinding();

		public RoutedCommand Command_ShowRiverLinks = new RoutedCommand("ShowRiverLinks", typeof(MainWindow));
		public CommandBinding bindShowRiverLinks = new CommandBinding();

		public RoutedCommand Command_RiverProperties = new RoutedCommand("RiverProperties", typeof(MainWindow));
		public CommandBinding bindRiverProperties = new CommandBinding();

		public RoutedCommand Command_AddPost = new RoutedCommand("AddPost", typeof(MainWindow));
		public CommandBinding bindAddPost = new CommandBinding();

		public RoutedCommand Command_ErasePosts = new RoutedCommand("ErasePosts", typeof(MainWindow));
		public CommandBinding bindErasePosts = new CommandBinding();

		public RoutedCommand Command_AddObserved = new RoutedCommand("AddObserved", typeof(MainWindow));
		public CommandBinding bindAddObserved = new CommandBinding();

		public RoutedCommand Command_EraseObserved = new RoutedCommand("EraseObserved", typeof(MainWindow));
		public CommandBinding bindEraseObserved = new CommandBinding();

		public RoutedCommand Command_DeleteProlonged = new RoutedCommand("DeleteProlonged", typeof(MainWindow));
		public CommandBinding bindDeleteProlonged = new CommandBinding();

		public RoutedCommand Command_PostProperties = new RoutedCommand("PostProperties", typeof(MainWindow));
		public CommandBinding bindPostProperties = new CommandBinding();

		public RoutedCommand Command_DataLineCount = new RoutedCommand("DataLineCount", typeof(MainWindow));
		public CommandBinding bindDataLineCount = new CommandBinding();

		public RoutedCommand Command_CorrelationMatrix = new RoutedCommand("CorrelationMatrix", typeof(MainWindow));
		public CommandBinding bindCorrelationMatrix = new CommandBinding();

		public RoutedCommand Command_DifferenceIntegralCurve = new RoutedCommand("DifferenceIntegralCurve", typeof(MainWindow));
		public CommandBinding bindDifferenceIntegralCurve = new CommandBinding();

		public RoutedCommand Command_ProlongData = new RoutedCommand("ProlongData", typeof(MainWindow));
		public CommandBinding bindProlongData = new CommandBinding();

		public RoutedCommand Command_DataTolerance = new RoutedCommand("DataTolerance", typeof(MainWindow));
		public CommandBinding bindDataTolerance = new CommandBinding();

		public RoutedCommand Command_Collapse = new RoutedCommand("Collapse", typeof(MainWindow));
		public CommandBinding bindCollapse = new CommandBinding();

		public RoutedCommand Command_Expand = new RoutedCommand("Expand", typeof(MainWindow));
		public CommandBinding bindExpand = new CommandBinding();


		public RoutedCommand Command_About = new RoutedCommand("About", typeof(MainWindow));
		public CommandBinding bindAbout = new CommandBinding();

		#endregion

		#region Properties

		/// <summary>
		/// Top-level menu entries. BuildMenu assigns a new collection through this setter each
		/// time, and the notification is what lets a bound menu show the rebuilt items and their
		/// new bindings.
		/// </summary>
		public ObservableCollection<MenuItem> MenuItems
		{
			get { return _menuItems; }
			set
			{
				_menuItems = value;
				OnPropertyChanged("MenuItems");
			}
		}

		/// <summary>
		/// Holds the open database's view model at index 0, or nothing. The property raises no
		/// notification, so only changes inside the collection are observable, not a replacement of
		/// it; the constructor assigns it once before BindCommands reads its Count.
		/// </summary>
		public ObservableCollection<HydroDataBaseViewModel> HydroDataBaseItems
		{
			get; set;
		}

		/// <summary>
		/// The view built for the open database by SetOpenedHydroDataBaseView, null when none is
		/// open. ImportHCD_Execute checks it for null before asking it to rebuild its grids.
		/// </summary>
		public HydroDataBaseView OpenedHydroDataBaseView
		{
			get { return _openedHydroDataBaseView; }

			set
			{
				_openedHydroDataBaseView = value;
				OnPropertyChanged("OpenedHydroDataBaseView");
			}
		}

		/// <summary>
		/// Starts Hidden and is always set together with OpenedHydroDataBaseView: Visible when a
		/// view is built, Hidden when it is cleared.
		/// </summary>
		public Visibility OpenedHydroDataBaseVisibility
		{
			get { return _openedHydroDataBaseVisibility; }
			set
			{
				_openedHydroDataBaseVisibility = value;
				OnPropertyChanged("OpenedHydroDataBaseVisibility");
			}
		}

		/// <summary>
		/// Set to true after a successful Open and back to false whenever Close_Execute removes the
		/// database.
		/// </summary>
		public bool IsOpened { get { return _isOpened; } set { _isOpened = value; OnPropertyChanged("IsOpened"); } }

		#endregion

		/// <summary>
		/// Fixed at 0; every read of HydroDataBaseItems uses it, which works because the collection
		/// holds at most one entry.
		/// </summary>
		private readonly int SelectedHydroDataBaseIndex = 0;

		/// <summary>
		/// Guards OnMainWindowClosing so that a closing event arriving while its own Close_Execute
		/// call is running does not prompt a second time.
		/// </summary>
		private bool MainWindowClosingInProcess = false;
		private ObservableCollection<MenuItem> _menuItems = new ObservableCollection<MenuItem>();
		private Visibility _openedHydroDataBaseVisibility = Visibility.Hidden;
		private HydroDataBaseView _openedHydroDataBaseView = null;
		private bool _isOpened = false;
		/// <summary>
		/// Passed to XMLFile.WriteAs by Save_Execute and WriteAs_Execute for every XML save.
		/// </summary>
		private bool _xmlIndent = true;

		/// <summary>
		/// The collection must exist before BindCommands, which reads its Count to pick the
		/// disabled handlers, and BindCommands must run before BuildMenu, which attaches the
		/// bindings it produced to the new menu items.
		/// </summary>
		public MainViewModel()
		{
			HydroDataBaseItems= new ObservableCollection<HydroDataBaseViewModel>();

			BindCommands();

			MenuItems = new ObservableCollection<MenuItem>();
			BuildMenu();
			OpenedHydroDataBaseView = null;
		}

		#region Private methods

		#region Create
		/// <summary>
		/// Create is always available; an already open database is dealt with inside
		/// Create_Execute.
		/// </summary>
		public void Create_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		/// <summary>
		/// Closing first goes through the same prompt as the Close command. The new database gets
		/// an empty file path, so its first Save falls through to Save As. An empty name from the
		/// dialog, or any dialog result other than OK, creates nothing.
		/// </summary>
		public void Create_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			// Закрыть текущую базу если есть
			if (HydroDataBaseItems.Count > 0)
			{
				Close_Execute(sender, args); // Безусловно + внутри проверяется Db.IsChanged
			}

			// Re-checked rather than assumed: Close_Execute leaves the database in place when the
			// user cancels or when a save does not clear IsChanged.
			if (HydroDataBaseItems.Count == 0)
			{
				Dialog_CreateNewDatabase dialog_CreateNewDatabase = new Dialog_CreateNewDatabase();
				dialog_CreateNewDatabase.ShowDialog();

				if (dialog_CreateNewDatabase.CloseResult == DialogCloseResult.OK)
				{
					string dbName = dialog_CreateNewDatabase.GetDatabaseName;
					if (dbName != string.Empty)
					{
						HydroDataBaseViewModel NewHydroDataBase = new HydroDataBaseViewModel(dbName, string.Empty, new HydroDataBase(dbName));
						HydroDataBaseItems.Add(NewHydroDataBase);
						// The view is built for index 0 before the bindings are recreated;
						// BuildMenu then reattaches them, so data commands reach the new
						// database's view model.
						SetOpenedHydroDataBaseView(SelectedHydroDataBaseIndex);
						BindCommands();
						BuildMenu();
					}
				}
			}
		}
		#endregion

		#region Open
		public void Open_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		/// <summary>
		/// Uses the same close-first rule as Create. The chosen file's type decides the reader: XML
		/// through XMLFile, HMDB through BinaryFile. A read failure keeps the reader's Error and a
		/// failed cast keeps the cast exception; a null result or any other file type leaves both
		/// null. Each of these ends in the error dialog, with the exception message appended only
		/// when one was kept.
		/// </summary>
		public void Open_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			// Закрыть текущую базу если есть
			if (HydroDataBaseItems.Count > 0)
			{
				Close_Execute(sender, args); // Безусловно + внутри проверяется Db.IsChanged
			}

			if (HydroDataBaseItems.Count == 0)
			{
				// Filter list for the file dialog: the HMDB pattern first, the XML pattern second.
				List<string> _dbPatterns = new List<string>() { Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HMDB), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_XML) };

				SomeFile filesInfo = new SomeFile();
				if (filesInfo.SelectFileForRead(Resource.Text(Resource.Key.Dialog_Open_Title), HomeDirectory.GetReadFolder, false, _dbPatterns))
				{
					// The chosen folder becomes the starting folder for both later open and later
					// save dialogs.
					HomeDirectory.SetReadFolder(filesInfo.Folder);
					HomeDirectory.SetSaveFolder(filesInfo.Folder);

					HydroDataBase newDataBase = null;
					Exception error = null;
					// For HMDB or XML exactly one branch below runs; for any other type both stay
					// null and only the file name is reported.
					if (filesInfo.FileType == FileType.XML)
					{
						// OPEN XML
						XMLFile xmlFile = new XMLFile();
						object obj = xmlFile.Read(filesInfo.FullFileName, typeof(HydroDataBase));
						if (xmlFile.IsRead)
						{
							try
							{
								if (obj != null)
								{
									// The cast sits inside try, so a file that deserializes to
									// some other type is reported with the exception's message
									// instead of escaping the handler.
									newDataBase = (HydroDataBase)obj;
								}
							}
							catch(Exception ex)
							{
								error = ex;
							}
						}
						else
						{
							error = xmlFile.Error;
						}
					}
					else if (filesInfo.FileType == FileType.HMDB)
					{
						// OPEN BINARY
						BinaryFile serializedFile = new BinaryFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HMDB));
						object obj = serializedFile.Read(filesInfo.FullFileName, typeof(HydroDataBase));
						if (serializedFile.IsRead)
						{
							try
							{
								if (obj != null)
								{
									newDataBase = (HydroDataBase)obj;
								}
							}
							catch(Exception ex)
							{
								error = ex;
							}
						}
						else
						{
							error = serializedFile.Error;
						}
					}
					
					if (newDataBase != null)
					{
						// Loading is paired with RestoreEmptyQDay, the counterpart of the
						// KillEmptyQDay that Save and Save As call before writing and undo
						// afterwards.
						newDataBase.RestoreEmptyQDay();
						// The full path is kept so a later Save writes back to the same file and
						// format without asking.
						HydroDataBaseViewModel NewHydroDataBase = new HydroDataBaseViewModel(newDataBase.Name, filesInfo.FullFileName, newDataBase);
						HydroDataBaseItems.Add(NewHydroDataBase);

						SetOpenedHydroDataBaseView(SelectedHydroDataBaseIndex);

						IsOpened = true;

						BindCommands();
						BuildMenu();

						// Example: a file with 3 rivers and 12 posts yields the river-loaded text
						// followed by 3, a line break, then the post-loaded text followed by 12.
						string message = Resource.Text(Resource.Key.Message_RiverLoaded) + newDataBase.Rivers.Count + "\n" + Resource.Text(Resource.Key.Message_PostLoaded) + newDataBase.Posts.Count;
						MessageDLG dlg = new MessageDLG(message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Information), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
						dlg.ShowDialog();
					}
					else
					{
						string error_message = string.Empty;
						// The exception text, when there is one, goes on its own line after the
						// file name.
						if (error != null) { error_message = "\n" +error.Message; }
						MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Open_Content_UnableToRead) + filesInfo.OnlyName + error_message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
						dlg.ShowDialog();
					}
				}
			}
		}
		#endregion

		#region Save
		/// <summary>
		/// Save, Save As, Close, Import and Export are enabled only while a database is open.
		/// </summary>
		public void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}
		/// <summary>
		/// Writes the open database to the path it was opened from or last saved to, choosing the
		/// format from that path's extension. XML goes through XMLFile with indentation; HMDB, an
		/// unknown extension or no extension goes to the binary writer with the database's
		/// serialization version. Any other type leaves isSaved false, so the failure dialog
		/// appears with no detail. Only a successful write clears IsChanged, which Close_Execute
		/// reads to decide whether the database may be removed after a Yes answer.
		/// </summary>
		public void Save_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				// Edits still held in the tables reach the database before it is written.
				HydroDataBaseItems[SelectedHydroDataBaseIndex].RefreshChangedData();
				// Empty QDay entries are removed for the write and put back by RestoreEmptyQDay at
				// the end of this method, which runs whether the save succeeded, failed or went to
				// Save As.
				HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.KillEmptyQDay();
				// A database made by Create has an empty path, so its first Save becomes Save As.
				if (!String.IsNullOrEmpty(HydroDataBaseItems[SelectedHydroDataBaseIndex].FullFileName))
				{
					// The format comes from the stored path's extension, not from the file's
					// contents.
					FileType fileType = FilePickerFileTypeFactory.GetFileType(Strings.GetFileExtension(HydroDataBaseItems[SelectedHydroDataBaseIndex].FullFileName));

					bool isSaved = false;
					Exception error = null;
					if (fileType == FileType.XML)
					{
						XMLFile file = new XMLFile();
						file.WriteAs(HydroDataBaseItems[SelectedHydroDataBaseIndex].FullFileName, _xmlIndent, HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance);
						isSaved = file.IsSaved;
						// Error is checked for null before use below, so a failure without an
						// exception still shows the base message.
						error = file.Error;
					}
					else if (( fileType == FileType.HMDB) || ( fileType == FileType.UNKNOWN) || (fileType == FileType.NO_EXT))
					{
						// POSITIVE THAT DO NOT HAVE THE EXTENSION *.HMDB //
						BinaryFile binaryFile = new BinaryFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HMDB));
						binaryFile.WriteAs(HydroDataBaseItems[SelectedHydroDataBaseIndex].FullFileName, HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance, HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.GetSerializationVersion);
						isSaved = binaryFile.IsSaved;
						error = binaryFile.Error;
					}

					if (isSaved)
					{
						HydroDataBaseItems[SelectedHydroDataBaseIndex].IsChanged = false;
						MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Save_Content_SuccessfullySaved) + "\n" + HydroDataBaseItems[SelectedHydroDataBaseIndex].FullFileName, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Information), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
						dlg.ShowDialog();
					}
					else
					{
						string error_message = string.Empty;
						if (error != null) { error_message = "\n" + error.Message; }
						MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Save_Content_UnableToSave) + error_message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
						dlg.ShowDialog();
					}
				}
				else
				{
					// Save As repeats the table refresh and the empty-QDay removal itself before
					// showing its file dialog.
					WriteAs_Execute(sender, args);
				}
				HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RestoreEmptyQDay();
			}
		}
		#endregion

		#region Save As...
		public void WriteAs_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}
		/// <summary>
		/// Asks for a new file and writes the database there in the format of the chosen type: XML
		/// with indentation, or HMDB through the binary writer with the database's serialization
		/// version. Only on success does the chosen path replace FullFileName and IsChanged get
		/// cleared, so a cancelled dialog or failed write keeps the old path and the changed state;
		/// Close_Execute relies on this when a Yes answer leads here through Save.
		/// </summary>
		public void WriteAs_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				// Edits still held in the tables reach the database before it is written.
				HydroDataBaseItems[SelectedHydroDataBaseIndex].RefreshChangedData();
				HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.KillEmptyQDay();
				List<string> _dbPatterns = new List<string>() { Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HMDB), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_XML) };

				SomeFile filesInfo = new SomeFile();
				// When the user cancels the file dialog nothing is written and no message is
				// shown, but RestoreEmptyQDay below still runs.
				if (filesInfo.SelectFileForWrite(Resource.Text(Resource.Key.Dialog_WriteAs_Title), HomeDirectory.GetSaveFolder, _dbPatterns))
				{
					HomeDirectory.SetReadFolder(filesInfo.Folder);
					HomeDirectory.SetSaveFolder(filesInfo.Folder);

					bool isSaved = false;
					Exception error = null;
					if (filesInfo.FileType == FileType.XML)
					{
						// SAVE AS XML
						XMLFile file = new XMLFile();
						file.WriteAs(filesInfo.FullFileName, _xmlIndent, HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance);
						isSaved = file.IsSaved;
						error = file.Error;
					}
					else if (filesInfo.FileType == FileType.HMDB)
					{
						// SAVE AS BINARY
						BinaryFile binaryFile = new BinaryFile(_dbPatterns[0]);
						binaryFile.WriteAs(filesInfo.FullFileName, HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance, HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.GetSerializationVersion);
						isSaved = binaryFile.IsSaved;
						error = binaryFile.Error;
					}
					
					if (isSaved)
					{
						HydroDataBaseItems[SelectedHydroDataBaseIndex].FullFileName = filesInfo.FullFileName;
						HydroDataBaseItems[SelectedHydroDataBaseIndex].IsChanged = false;
						MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Save_Content_SuccessfullySaved) + "\n" + filesInfo.FullFileName, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Information), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
						dlg.ShowDialog();
					}
					else
					{
						string error_message = string.Empty;
						if (error != null) { error_message = "\n" + error.Message; }
						MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Save_Content_UnableToSave) + error_message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
						dlg.ShowDialog();
					}
				}
				// Undoes KillEmptyQDay on every path, a cancelled dialog included.
				HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RestoreEmptyQDay();
			}
		}
		#endregion


		#region Close
		/// <summary>
		/// Close is disabled with no database, but Close_Execute also copes with that case because
		/// Exit and window closing call it directly.
		/// </summary>
		public void Close_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}
		private void Close()
		{
		}
		/// <summary>
		/// This is the single path that drops the open database. Create, Open, Exit and window
		/// closing all call it and then check HydroDataBaseItems.Count to learn whether the
		/// database actually went away. An unchanged database is dropped silently. For a changed
		/// one, the user's choice decides: Yes saves, No discards, Cancel keeps it open.
		/// </summary>
		public void Close_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			// With no database this skips straight to the rebuild below, which is how Exit and
			// window closing reach an empty collection and go on.
			if (HydroDataBaseItems.Count > 0)
			{
				if (HydroDataBaseItems[SelectedHydroDataBaseIndex].IsChanged)
				{
					// Three-button question naming the database; any result other than Yes or No
					// leaves the database in place.
					QuestionDLG dlg = new QuestionDLG(Resource.Text(Resource.Key.Dialog_Confirm_Content1) + HydroDataBaseItems[SelectedHydroDataBaseIndex].Name + Resource.Text(Resource.Key.Dialog_Confirm_Content2) + "\n" + Resource.Text(Resource.Key.Dialog_Confirm_Content3), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Warning), CancelButton: true);
					dlg.ShowDialog();
					if (dlg.CloseResult == DialogCloseResult.Yes)
					{
						// Save may turn into Save As; if that is cancelled or the write fails,
						// IsChanged stays true and the database is kept, so callers see a Count of
						// 1.
						Save_Execute(sender, args);

						if (!HydroDataBaseItems[SelectedHydroDataBaseIndex].IsChanged)
						{
							// The view is dropped before the item it shows is removed from the
							// collection.
							SetOpenedHydroDataBaseView(-1);
							HydroDataBaseItems.RemoveAt(SelectedHydroDataBaseIndex);
							IsOpened = false;
						}
					}
					else if (dlg.CloseResult == DialogCloseResult.No)
					{
						SetOpenedHydroDataBaseView(-1);
						HydroDataBaseItems.RemoveAt(SelectedHydroDataBaseIndex);
						IsOpened = false;
					}
				}
				else
				{
					SetOpenedHydroDataBaseView(-1);
					HydroDataBaseItems.RemoveAt(SelectedHydroDataBaseIndex);
					IsOpened = false;
				}
			}
			// Runs on every path, even when nothing was removed, so the menu always matches the
			// current Count; after a removal the data commands fall back to this class's disabled
			// handlers.
			BindCommands();
			BuildMenu();
		}
		#endregion

		#region Import HCD
		public void ImportHCD_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}
		/// <summary>
		/// Reads a semicolon-separated HCD exchange file into the open database using four options
		/// from the settings dialog, reports what was added, then brings the view model and the
		/// view up to date. Any settings result other than OK, or cancelling the file choice, does
		/// nothing.
		/// </summary>
		public void ImportHCD_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				Dialog_ImportHCDSettings dialog = new Dialog_ImportHCDSettings();
				dialog.ShowDialog();
				if (dialog.CloseResult == DialogCloseResult.OK)
				{
					bool addRiversAndPostsWithInvalidCode = dialog.AddRiversAndPostsWithInvalidCode;
					bool overwriteImportData = dialog.OverwriteImportData;
					bool overwriteAdditionalTables = dialog.OverwriteAdditionalTables;
					bool importProlongedData = dialog.ImportProlongedData;

					// Only the HCD pattern is offered, and the same text is given to the CSVFile
					// constructor.
					List<string> _dbPatterns = new List<string>() { Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HCD) };
					CSVFile file = new CSVFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HCD));
					file.SelectFileForRead(Resource.Text(Resource.Key.Dialog_Open_Title), HomeDirectory.GetReadFolder, false, _dbPatterns);
					if (file.IsSelected)
					{
						HomeDirectory.SetReadFolder(file.Folder);
						HomeDirectory.SetSaveFolder(file.Folder);
						// Exchange files are semicolon-separated; empty lines at the end are dropped.
						file.Read(file.FullFileName, true, ';');
						if (file.IsRead)
						{
							// Pending table edits are merged first, so the import works on, and
							// may overwrite, the current data rather than an older copy.
							HydroDataBaseItems[SelectedHydroDataBaseIndex].RefreshChangedData();
							HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.ImportFromHCD(file.Contents, addRiversAndPostsWithInvalidCode, overwriteImportData, overwriteAdditionalTables, importProlongedData, true);

							// The counters are read after ImportFromHCD fills them. Newly imported
							// counts are always listed; overwritten, skipped and wrong counts only
							// when above zero. Example: 5 new rivers, 0 overwritten, 2 skipped and
							// 0 wrong give two river lines, then a blank line before the post
							// lines.
							string message = Resource.Text(Resource.Key.Message_RiverNewlyImported) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.NewlyImported;
							if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.Overwrited > 0) { message += "\n" + Resource.Text(Resource.Key.Message_RiverOverwrited) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.Overwrited; }
							if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.Skipped > 0) { message += "\n" + Resource.Text(Resource.Key.Message_RiverSkipped) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.Skipped; }
							if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.Wrong > 0) { message += "\n" + Resource.Text(Resource.Key.Message_RiverWrong) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.RiverImportCounter.Wrong; }

							message += "\n";
							message += "\n" + Resource.Text(Resource.Key.Message_PostNewlyImported) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.NewlyImported;
							if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.Overwrited > 0) { message += "\n" + Resource.Text(Resource.Key.Message_PostOverwrited) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.Overwrited; }
							if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.Skipped > 0) { message += "\n" + Resource.Text(Resource.Key.Message_PostSkipped) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.Skipped; }
							if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.Wrong > 0) { message += "\n" + Resource.Text(Resource.Key.Message_PostWrong) + HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.PostImportCounter.Wrong; }
							MessageDLG dlg = new MessageDLG(message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Information), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
							dlg.ShowDialog();

							// After the summary is closed, the post list is checked and the river
							// and post counts are copied from the database so the view model's
							// totals match it.
							HydroDataBaseItems[SelectedHydroDataBaseIndex].CheckUpPostList();

							HydroDataBaseItems[SelectedHydroDataBaseIndex].PostCount = HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.Posts.Count;
							HydroDataBaseItems[SelectedHydroDataBaseIndex].RiverCount = HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.Rivers.Count;

							// Rebuilding the grids lets the open view show rivers and posts added
							// or overwritten by the import.
							if (OpenedHydroDataBaseView != null)
							{ 
								OpenedHydroDataBaseView.ConstructRiverDataGrid();
								OpenedHydroDataBaseView.ConstructPostDataGrid();
							}
							// The changed flag follows the database's own IsSaved state after the
							// import instead of being set to true outright.
							HydroDataBaseItems[SelectedHydroDataBaseIndex].IsChanged = !HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.IsSaved;
						}
						else
						{
							string error_message = string.Empty;
							if (file.Error != null) { error_message = "\n" + file.Error.Message; }
							MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Open_Content_UnableToRead) + file.OnlyName + error_message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
							dlg.ShowDialog();
						}
					}
					
				}
			}
		}
		#endregion

		#region Export HCD
		public void ExportHCD_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}
		/// <summary>
		/// Writes rivers and posts, limited by the dialog's selection options and its start and
		/// finish years, to an HCD file. Pending table edits are merged with RefreshChangedData
		/// just before ExportToHCD, so what is written matches what is shown. Export leaves
		/// FullFileName and IsChanged as they were, so a database that was unsaved still counts as
		/// unsaved.
		/// </summary>
		public void ExportHCD_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			if (HydroDataBaseItems.Count > 0)
			{
				Dialog_ExportHCDSettings dialog = new Dialog_ExportHCDSettings();
				dialog.ShowDialog();
				if (dialog.CloseResult == DialogCloseResult.OK)
				{
					bool onlySelectedPosts = dialog.OnlySelectedPosts;
					bool onlySelectedRivers = dialog.OnlySelectedRivers;
					bool onlyDependentRivers = dialog.OnlyDependentRivers;
					bool includeProlongedData = dialog.IncludeProlongedData;
					int startYear = dialog.StartYear;
					int finishYear = dialog.FinishYear;

					List<string> _dbPatterns = new List<string>() { Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HCD) };
					CSVFile file = new CSVFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HCD));
					// Cancelling the file choice leaves IsSelected false and ends the command
					// without a message.
					file.SelectFileForWrite(Resource.Text(Resource.Key.Dialog_WriteAs_Title), HomeDirectory.GetSaveFolder, _dbPatterns);
					if (file.IsSelected)
					{
						HomeDirectory.SetReadFolder(file.Folder);
						HomeDirectory.SetSaveFolder(file.Folder);
						if (HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance != null)
						{
							HydroDataBaseItems[SelectedHydroDataBaseIndex].RefreshChangedData();
							// Contents are set only when the database instance is present; the
							// write below runs either way.
							file.Contents = HydroDataBaseItems[SelectedHydroDataBaseIndex].HydroDataBaseInstance.ExportToHCD(onlySelectedPosts, onlySelectedRivers, onlyDependentRivers, includeProlongedData, startYear, finishYear);
						}
						file.WriteAs(file.FullFileName);
						if (file.IsSaved)
						{
							MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Save_Content_SuccessfullySaved) + "\n" + file.FullFileName, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Information), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
							dlg.ShowDialog();
						}
						else
						{
							string error_message = string.Empty;
							if (file.Error != null) { error_message = "\n" + file.Error.Message; }
							MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_Save_Content_UnableToSave) + error_message, Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Title_Error), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
							dlg.ShowDialog();
						}
					}

				}
			}
		}
		#endregion

		#region Collapse
		/// <summary>
		/// While no database is open Collapse and Expand stay disabled; otherwise BindCommands
		/// routes them to the open database's view model.
		/// </summary>
		public void Collapse_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void Collapse_Execute(object sender, ExecutedRoutedEventArgs args)
		{
		}
		#endregion

		#region Expand
		public void Expand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void Expand_Execute(object sender, ExecutedRoutedEventArgs args)
		{
		}
		#endregion

		#region View tolerance
		public void DataTolerance_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		/// <summary>
		/// Reached only while no database is open, since BindCommands routes this command to the
		/// open database's view model otherwise. The dialog starts from the current
		/// Resource.DesiredCapacity, and an OK whose LogicInteger has Flag false leaves the setting
		/// as it was.
		/// </summary>
		public void DataTolerance_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			Dialog_DataTolerance dialog = new Dialog_DataTolerance(Resource.DesiredCapacity);
			dialog.ShowDialog();
			if (dialog.CloseResult == DialogCloseResult.OK)
			{
				Zenravo.Common.DataTypes.LogicInteger logicValue = dialog.GetDesiredCapacity;
				if (logicValue.Flag == true)
				{
					Resource.DesiredCapacity = logicValue.Value; // Сохранение результата в глобальные настройки
				}
			}
		}
		#endregion

		/// <summary>
		/// Handlers for data and evaluation commands while no database is open: CanExecute always
		/// reports false so their menu items are disabled, and Execute does nothing. BindCommands
		/// swaps them for the open database's handlers once one exists.
		/// </summary>
		public void AddRiver_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void AddRiver_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void EraseRivers_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void EraseRivers_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void ShowRiverLinks_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void ShowRiverLinks_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void RiverProperties_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void RiverProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}

		public void AddPost_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void AddPost_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void ErasePosts_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void ErasePosts_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void PostProperties_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void PostProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}

		public void AddObserved_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void AddObserved_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void EraseObserved_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void EraseObserved_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void DeleteProlonged_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void DeleteProlonged_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}

		public void DataLineCount_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void DataLineCount_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void CorrelationMatrix_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void CorrelationMatrix_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void DifferenceIntegralCurve_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void DifferenceIntegralCurve_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}
		public void ProlongData_Execute(object sender, ExecutedRoutedEventArgs args) { }
		public void ProlongData_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
		}

		#region Exit
		public void Exit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		/// <summary>
		/// If the user keeps the database, Count stays 1 and the window stays open. If
		/// OnMainWindowClosing handles the Closing event raised by Close, it finds Count already 0,
		/// so its own Close_Execute call removes nothing and the close is not cancelled.
		/// </summary>
		public void Exit_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			Close_Execute(sender, args);
			if (HydroDataBaseItems.Count == 0)
			{
				Application.Current.MainWindow.Close();
			}
		}
		#endregion

		#region About programm
		public void About_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		/// <summary>
		/// Shows two resource texts on separate lines under the about title.
		/// </summary>
		public void About_Execute(object sender, ExecutedRoutedEventArgs args)
		{
			MessageDLG dlg = new MessageDLG(Resource.Text(Resource.Key.Dialog_About_Content1) + "\n" + Resource.Text(Resource.Key.Dialog_About_Content2), Resource.Text(Resource.Key.Dialog_About_Title), Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Button_OK));
			dlg.ShowDialog();
		}
		#endregion
		#endregion

		#region Support methods
		/// <summary>
		/// Builds a fresh binding on each call instead of reusing the field's earlier one, so
		/// handlers from a previous binding are never stacked onto the new one.
		/// </summary>
		private CommandBinding CreateCommandBinding(RoutedCommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
		{
			CommandBinding binding = new CommandBinding();
			binding.Command = command;
			binding.Executed += executed;
			binding.CanExecute += canExecute;
			return binding;
		}

		/// <summary>
		/// Recreates every binding field. The eight file commands and About always go to this
		/// class. The seventeen data, evaluation and view commands go to this class's handlers when
		/// no database is open, and to the same-named handlers on the database view model at index
		/// 0 when one is. New bindings only take effect once BuildMenu attaches them to freshly
		/// built menu items, so the two are always called as a pair, BindCommands first.
		/// </summary>
		private void BindCommands()
		{
			bindCreate = CreateCommandBinding(Command_Create, Create_Execute, Create_CanExecute);
			bindOpen = CreateCommandBinding(Command_Open, Open_Execute, Open_CanExecute);
			bindSave = CreateCommandBinding(Command_Save, Save_Execute, Save_CanExecute);
			bindWriteAs = CreateCommandBinding(Command_WriteAs, WriteAs_Execute, WriteAs_CanExecute);
			bindClose = CreateCommandBinding(Command_Close, Close_Execute, Close_CanExecute);
			bindImportHCD = CreateCommandBinding(Command_ImportHCD, ImportHCD_Execute, ImportHCD_CanExecute);
			bindExportHCD = CreateCommandBinding(Command_ExportHCD, ExportHCD_Execute, ExportHCD_CanExecute);
			bindExit = CreateCommandBinding(Command_Exit, Exit_Execute, Exit_CanExecute);

			// Count is 0 or 1 here, so this single test decides the handlers for all seventeen
			// data, evaluation and view commands at once.
			if (HydroDataBaseItems.Count == 0)
			{
				// Базы нет: команды данных обрабатываются заглушками
				bindAddRiver = CreateCommandBinding(Command_AddRiver, AddRiver_Execute, AddRiver_CanExecute);
				bindEraseRivers = CreateCommandBinding(Command_EraseRivers, EraseRivers_Execute, EraseRivers_CanExecute);
				bindShowRiverLinks = CreateCommandBinding(Command_ShowRiverLinks, ShowRiverLinks_Execute, ShowRiverLinks_CanExecute);
				bindRiverProperties = CreateCommandBinding(Command_RiverProperties, RiverProperties_Execute, RiverProperties_CanExecute);
				bindAddPost = CreateCommandBinding(Command_AddPost, AddPost_Execute, AddPost_CanExecute);
				bindErasePosts = CreateCommandBinding(Command_ErasePosts, ErasePosts_Execute, ErasePosts_CanExecute);
				bindAddObserved = CreateCommandBinding(Command_AddObserved, AddObserved_Execute, AddObserved_CanExecute);
				bindEraseObserved = CreateCommandBinding(Command_EraseObserved, EraseObserved_Execute, EraseObserved_CanExecute);
				bindDeleteProlonged = CreateCommandBinding(Command_DeleteProlonged, DeleteProlonged_Execute, DeleteProlonged_CanExecute);
				bindPostProperties = CreateCommandBinding(Command_PostProperties, PostProperties_Execute, PostProperties_CanExecute);
				bindDataLineCount = CreateCommandBinding(Command_DataLineCount, DataLineCount_Execute, DataLineCount_CanExecute);
				bindCorrelationMatrix = CreateCommandBinding(Command_CorrelationMatrix, CorrelationMatrix_Execute, CorrelationMatrix_CanExecute);
				bindDifferenceIntegralCurve = CreateCommandBinding(Command_DifferenceIntegralCurve, DifferenceIntegralCurve_Execute, DifferenceIntegralCurve_CanExecute);
				bindProlongData = CreateCommandBinding(Command_ProlongData, ProlongData_Execute, ProlongData_CanExecute);
				bindDataTolerance = CreateCommandBinding(Command_DataTolerance, DataTolerance_Execute, DataTolerance_CanExecute);
				bindCollapse = CreateCommandBinding(Command_Collapse, Collapse_Execute, Collapse_CanExecute);
				bindExpand = CreateCommandBinding(Command_Expand, Expand_Execute, Expand_CanExecute);
			}
			else
			{
				// База открыта: команды данных обрабатывает её модель
				HydroDataBaseViewModel openedDataBase = HydroDataBaseItems[SelectedHydroDataBaseIndex];
				// The bindings hold this particular view model; once it is closed, Close_Execute
				// rebuilds them toward this class's handlers.
				bindAddRiver = CreateCommandBinding(Command_AddRiver, openedDataBase.AddRiver_Execute, openedDataBase.AddRiver_CanExecute);
				bindEraseRivers = CreateCommandBinding(Command_EraseRivers, openedDataBase.EraseRivers_Execute, openedDataBase.EraseRivers_CanExecute);
				bindShowRiverLinks = CreateCommandBinding(Command_ShowRiverLinks, openedDataBase.ShowRiverLinks_Execute, openedDataBase.ShowRiverLinks_CanExecute);
				bindRiverProperties = CreateCommandBinding(Command_RiverProperties, openedDataBase.RiverProperties_Execute, openedDataBase.RiverProperties_CanExecute);
				bindAddPost = CreateCommandBinding(Command_AddPost, openedDataBase.AddPost_Execute, openedDataBase.AddPost_CanExecute);
				bindErasePosts = CreateCommandBinding(Command_ErasePosts, openedDataBase.ErasePosts_Execute, openedDataBase.ErasePosts_CanExecute);
				bindPostProperties = CreateCommandBinding(Command_PostProperties, openedDataBase.PostProperties_Execute, openedDataBase.PostProperties_CanExecute);
				bindAddObserved = CreateCommandBinding(Command_AddObserved, openedDataBase.AddObserved_Execute, openedDataBase.AddObserved_CanExecute);
				bindEraseObserved = CreateCommandBinding(Command_EraseObserved, openedDataBase.EraseObserved_Execute, openedDataBase.EraseObserved_CanExecute);
				bindDeleteProlonged = CreateCommandBinding(Command_DeleteProlonged, openedDataBase.DeleteProlonged_Execute, openedDataBase.DeleteProlonged_CanExecute);
				bindDataLineCount = CreateCommandBinding(Command_DataLineCount, openedDataBase.DataLineCount_Execute, openedDataBase.DataLineCount_CanExecute);
				bindCorrelationMatrix = CreateCommandBinding(Command_CorrelationMatrix, openedDataBase.CorrelationMatrix_Execute, openedDataBase.CorrelationMatrix_CanExecute);
				bindDifferenceIntegralCurve = CreateCommandBinding(Command_DifferenceIntegralCurve, openedDataBase.DifferenceIntegralCurve_Execute, openedDataBase.DifferenceIntegralCurve_CanExecute);
				bindProlongData = CreateCommandBinding(Command_ProlongData, openedDataBase.ProlongData_Execute, openedDataBase.ProlongData_CanExecute);
				bindDataTolerance = CreateCommandBinding(Command_DataTolerance, openedDataBase.DataTolerance_Execute, openedDataBase.DataTolerance_CanExecute);
				bindCollapse = CreateCommandBinding(Command_Collapse, openedDataBase.Collapse_Execute, openedDataBase.Collapse_CanExecute);
				bindExpand = CreateCommandBinding(Command_Expand, openedDataBase.Expand_Execute, openedDataBase.Expand_CanExecute);
			}

			bindAbout = CreateCommandBinding(Command_About, About_Execute, About_CanExecute);
		}

		/// <summary>
		/// Creates new menu items on every call, nests them into File, Data (with Rivers, Posts,
		/// Observed and Prolonged submenus), Evaluations, View and Help, and attaches the current
		/// binding fields to each item's own CommandBindings. Because the items are new, bindings
		/// from an earlier call are not carried over; the finished set replaces MenuItems, whose
		/// notification publishes it.
		/// </summary>
		private void BuildMenu()
		{
			MenuItem menuFile = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File), null, COMMAND_FILE);
			MenuItem itemCreate = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Create), Command_Create, COMMAND_CREATE);
			MenuItem itemOpen = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Open), Command_Open, COMMAND_OPEN);
			MenuItem itemSave = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Save), Command_Save, COMMAND_SAVE);
			MenuItem itemWriteAs = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_WriteAs), Command_WriteAs, COMMAND_WRITE_AS);
			MenuItem itemClose = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Close), Command_Close, COMMAND_CLOSE);
			MenuItem itemImport = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Import), Command_ImportHCD, COMMAND_IMPORT);
			MenuItem itemExport = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Export), Command_ExportHCD, COMMAND_EXPORT);
			MenuItem itemExit = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_File_Exit), Command_Exit, COMMAND_EXIT);

			MenuItem menuView = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_View), null, COMMAND_VIEW);
			MenuItem itemTolerance = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_View_DataTolerance), Command_DataTolerance, COMMAND_VIEW_TOLERANCE);
			MenuItem itemCollapse = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_View_Collapse), Command_Collapse, COMMAND_VIEW_COLLAPSE);
			MenuItem itemExpand = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_View_Expand), Command_Expand, COMMAND_VIEW_EXPAND);

			MenuItem menuData = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data), null, COMMAND_DATA);
			MenuItem menuRivers = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_Rivers), null, COMMAND_RIVERS);
			MenuItem itemAddRiver = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_Rivers_Add), Command_AddRiver, COMMAND_RIVERS_ADD);
			MenuItem itemEraseRivers = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_Rivers_Erase), Command_EraseRivers, COMMAND_RIVERS_ERASE);
			MenuItem itemRiverLinks = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_Rivers_ShowLinks), Command_ShowRiverLinks, COMMAND_RIVERS_LINKS);
			MenuItem itemRiverProperties = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_Rivers_Properties), Command_RiverProperties, COMMAND_RIVERS_PROPERTIES);

			MenuItem menuPosts = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_HydroPosts), null, COMMAND_POSTS);
			MenuItem itemAddPost = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_HydroPosts_Add), Command_AddPost, COMMAND_POSTS_ADD);
			MenuItem itemErasePosts = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_HydroPosts_Erase), Command_ErasePosts, COMMAND_POSTS_ERASE);
			MenuItem itemPostProperties = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_HydroPosts_Properties), Command_PostProperties, COMMAND_POSTS_PROPERTIES);

			MenuItem menuObserved = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_ObservedData), null, COMMAND_OBSERVED_DATA);
			MenuItem itemAddObserved = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_ObservedData_Add), Command_AddObserved, COMMAND_OBSERVED_DATA_ADD);
			MenuItem itemEraseObserved = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_ObservedData_Erase), Command_EraseObserved, COMMAND_OBSERVED_DATA_ERASE);

			MenuItem menuProlonged = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_ProlongedData), null, COMMAND_PROLONGED_DATA);
			MenuItem itemDeleteProlonged = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Data_ProlongedData_DeleteAll), Command_DeleteProlonged, COMMAND_PROLONGED_DATA_DELETE_ALL);

			MenuItem menuEvaluations = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Evaluations), null, COMMAND_EVALUATIONS);
			MenuItem itemDataLineCount = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Evaluations_DataLineCount), Command_DataLineCount, COMMAND_EVALUATIONS_DATA_LINE_COUNT);
			MenuItem itemCorrelationMatrix = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Evaluations_CorrelationMatrix), Command_CorrelationMatrix, COMMAND_EVALUATIONS_CORRELATION_MATRIX);
			MenuItem itemDifferenceIntegralCurve = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Evaluations_DifferenceIntegralCurve), Command_DifferenceIntegralCurve, COMMAND_DIFFERENCE_INTEGRAL_CURVE);
			MenuItem itemProlongData = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Evaluations_ProlongData), Command_ProlongData, COMMAND_PROLONG_DATA);

			MenuItem menuHelp = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Help), null, COMMAND_HELP);
			MenuItem itemAbout = MenuCreator.CreateMenuItem(Resource.Text(Resource.Key.Menu_Help_About), Command_About, COMMAND_HELP_ABOUT);

			// The result of AddMenuItem is assigned back to each header variable, and those
			// returned headers are what get nested under Data and published below.
			menuFile = MenuCreator.AddMenuItem(menuFile, new List<UIElement>() { itemCreate, itemOpen, itemSave, itemWriteAs, itemClose, new Separator(), itemImport, itemExport, new Separator(), itemExit });
			menuRivers = MenuCreator.AddMenuItem(menuRivers, new List<UIElement>() { itemAddRiver, itemEraseRivers, new Separator(), itemRiverLinks, itemRiverProperties });
			menuPosts = MenuCreator.AddMenuItem(menuPosts, new List<UIElement>() { itemAddPost, itemErasePosts, itemPostProperties });
			menuObserved = MenuCreator.AddMenuItem(menuObserved, new List<UIElement>() { itemAddObserved, itemEraseObserved });
			menuProlonged = MenuCreator.AddMenuItem(menuProlonged, new List<UIElement>() { itemDeleteProlonged });
			menuData = MenuCreator.AddMenuItem(menuData, new List<UIElement>() { menuRivers, menuPosts, menuObserved, menuProlonged });
			menuEvaluations = MenuCreator.AddMenuItem(menuEvaluations, new List<UIElement>() { itemDataLineCount, itemCorrelationMatrix, itemDifferenceIntegralCurve, itemProlongData });
			menuView = MenuCreator.AddMenuItem(menuView, new List<UIElement>() { itemTolerance, new Separator(), itemCollapse, itemExpand });
			menuHelp = MenuCreator.AddMenuItem(menuHelp, new List<UIElement>() { itemAbout });

			// Bindings are attached after the tree is built, each one on the menu item that issues
			// its command.
			itemCreate.CommandBindings.Add(bindCreate);
			itemOpen.CommandBindings.Add(bindOpen);
			itemSave.CommandBindings.Add(bindSave);
			itemWriteAs.CommandBindings.Add(bindWriteAs);
			itemClose.CommandBindings.Add(bindClose);
			itemImport.CommandBindings.Add(bindImportHCD);
			itemExport.CommandBindings.Add(bindExportHCD);
			itemExit.CommandBindings.Add(bindExit);
			itemAddRiver.CommandBindings.Add(bindAddRiver);
			itemEraseRivers.CommandBindings.Add(bindEraseRivers);
			itemRiverLinks.CommandBindings.Add(bindShowRiverLinks);
			itemRiverProperties.CommandBindings.Add(bindRiverProperties);
			itemAddPost.CommandBindings.Add(bindAddPost);
			itemErasePosts.CommandBindings.Add(bindErasePosts);
			itemPostProperties.CommandBindings.Add(bindPostProperties);
			itemAddObserved.CommandBindings.Add(bindAddObserved);
			itemEraseObserved.CommandBindings.Add(bindEraseObserved);
			itemDeleteProlonged.CommandBindings.Add(bindDeleteProlonged);
			itemDataLineCount.CommandBindings.Add(bindDataLineCount);
			itemCorrelationMatrix.CommandBindings.Add(bindCorrelationMatrix);
			itemDifferenceIntegralCurve.CommandBindings.Add(bindDifferenceIntegralCurve);
			itemProlongData.CommandBindings.Add(bindProlongData);
			itemTolerance.CommandBindings.Add(bindDataTolerance);
			itemCollapse.CommandBindings.Add(bindCollapse);
			itemExpand.CommandBindings.Add(bindExpand);
			itemAbout.CommandBindings.Add(bindAbout);

			// Top-level order is File, Data, Evaluations, View, Help, which differs from the order
			// in which the headers were created.
			MenuItems = new ObservableCollection<MenuItem>() { menuFile, menuData, menuEvaluations, menuView, menuHelp };
		}

		/// <summary>
		/// Any negative index clears the view and hides it; an index inside the collection builds a
		/// new view around that item and shows it; an index at or past Count changes nothing.
		/// Example: right after Create or Open adds the first item, Count is 1, so index 0 builds
		/// the view, while Close_Execute passes -1 before removing the item.
		/// </summary>
		public void SetOpenedHydroDataBaseView(int HydroDataBaseIndex)
		{
			if (HydroDataBaseIndex < 0)
			{
				OpenedHydroDataBaseView = null;
				OpenedHydroDataBaseVisibility = Visibility.Hidden;
			}
			else if (HydroDataBaseIndex < HydroDataBaseItems.Count)
			{
				OpenedHydroDataBaseView = new HydroDataBaseView(HydroDataBaseItems[HydroDataBaseIndex]);
				OpenedHydroDataBaseVisibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Runs the normal close prompt with null sender and args, which Close_Execute only passes
		/// on to Save and Save As. If the database is still there afterwards, because the user
		/// chose Cancel or the save did not go through, closing is cancelled. The flag is cleared
		/// at the end in every case so the next closing attempt prompts again.
		/// </summary>
		public void OnMainWindowClosing(object sender, CancelEventArgs e)
		{
			if (!MainWindowClosingInProcess)
			{
				MainWindowClosingInProcess = true;
				Close_Execute(null, null);
				if (HydroDataBaseItems.Count != 0) { e.Cancel = true; }
			}
			MainWindowClosingInProcess = false;
		}
		#endregion
	}
}
