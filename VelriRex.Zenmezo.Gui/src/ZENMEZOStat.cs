/*
 * Serves the first table of MainForm.dsStatus over remoting, as the whole table or as a copy of
 * rows changed since the previous call.
 */
using System;
using System.Data;
using VelriRex.Zenmezo.Remoting;

namespace VelriRex.Zenmezo.Gui {
	internal class ZENMEZOStat : MarshalByRefObject, IZenmezoRemoting {

		public override object InitializeLifetimeService() {
			// A null lease gives this remoted object an unlimited lifetime.
			return null;
		}

		public DataTable GetAllData() {
			return MainForm.dsStatus.Tables[0];
		}

		public DataTable GetChangedData() {
			DataTable dtrData = MainForm.dsStatus.Tables[0].Clone();

			foreach(DataRow row in MainForm.dsStatus.Tables[0].Rows) {
				if(row.RowState != DataRowState.Unchanged) {
					dtrData.ImportRow(row);
					row["Flag"] = 0;
					// Accepting marks the row unchanged, so each change is returned once.
					row.AcceptChanges();
				}
			}
			return dtrData;
		}
    }
}
