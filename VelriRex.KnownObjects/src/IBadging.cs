/*
 * Declares a badging control contract: load, photo update, clear and show/hide calls, a
 * DataChanged event, the PersonID, Badge, Facility and BadgeFormatID properties, and a found-peer
 * event delegate.
 */
using System;
using System.Windows.Forms;
using System.DirectoryServices;

namespace VelriRex.KnownObjects
{
	#region "FoundPeerEventHandler"

	public delegate void FoundPeerEventHandler(object sender, FoundPeerEventArgs e);

	#endregion

	public interface IBadging
	{
		void LoadData(Guid pPersonID);
		void UpdatePhoto();
		void ClearData();
		void VisableTool(bool penable);

		event EventHandler DataChanged;

		Guid PersonID
		{
			get;
			set;
		}

		long Badge
		{
			get;
			set;
		}

		Int32 Facility
		{
			get;
			set;
		}

		string BadgeFormatID
		{
			get;
			set;
		}
	}
}
