namespace Zenravo.HydroMaster
{
	/// <summary>
	/// Note codes that only the editor uses and that are never stored. NoData marks a note whose
	/// value is empty; it is neither -1 ("no note") nor a key of HydroDictionaries.HydroDataNote.
	/// </summary>
	public enum HydroDataNote
	{
		NoData = -2
	}
}
