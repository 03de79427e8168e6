using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Timers;
using VelriRex.KnownObjects;
using Telratix.Common;
using CardAccess.Settings;
using VelriRex.BL.ClientDataHandler;


namespace VelriRex.DataPumpService
{
    partial class DataPump
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scCardAccess = new System.Data.SqlClient.SqlConnection();
            this.spMoveEvents = new System.Data.SqlClient.SqlCommand();
            this.spMoveStatus = new System.Data.SqlClient.SqlCommand();
            this.spMoveInlist = new System.Data.SqlClient.SqlCommand();
            this.spMoveBadgeUpdate = new System.Data.SqlClient.SqlCommand();
            // 
            // scCardAccess
            // 
            this.scCardAccess.FireInfoMessageEventOnUserErrors = false;
            // 
            // spMoveEvents
            // 
            this.spMoveEvents.CommandText = "ca_sp_MoveHostEventToLiveEvent";
            this.spMoveEvents.CommandType = System.Data.CommandType.StoredProcedure;
            this.spMoveEvents.Connection = this.scCardAccess;
            this.spMoveEvents.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("BeforeDateTime", System.Data.SqlDbType.DateTime),
            new System.Data.SqlClient.SqlParameter("RecordsCopied", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("RecordsDeleted", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("TotalToMove", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("ServerName", System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("DatabaseName", System.Data.SqlDbType.VarChar)});
            // 
            // spMoveStatus
            // 
            this.spMoveStatus.CommandText = "ca_sp_MoveHostStatusToLiveEventStatus";
            this.spMoveStatus.CommandType = System.Data.CommandType.StoredProcedure;
            this.spMoveStatus.Connection = this.scCardAccess;
            this.spMoveStatus.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("BeforeDateTime", System.Data.SqlDbType.DateTime),
            new System.Data.SqlClient.SqlParameter("RecordsCopied", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("RecordsDeleted", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("TotalToMove", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("ServerName", System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("DatabaseName", System.Data.SqlDbType.VarChar)});
            // 
            // spMoveInlist
            // 
            this.spMoveInlist.CommandText = "ca_sp_MoveHostInlistToLiveEventInlist";
            this.spMoveInlist.CommandType = System.Data.CommandType.StoredProcedure;
            this.spMoveInlist.Connection = this.scCardAccess;
            this.spMoveInlist.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("BeforeDateTime", System.Data.SqlDbType.DateTime),
            new System.Data.SqlClient.SqlParameter("RecordsCopied", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("RecordsDeleted", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("TotalToMove", System.Data.SqlDbType.BigInt, 0, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("ServerName", System.Data.SqlDbType.VarChar),
            new System.Data.SqlClient.SqlParameter("DatabaseName", System.Data.SqlDbType.VarChar)});
            // 
            // spMoveBadgeUpdate
            // 
            this.spMoveBadgeUpdate.CommandText = "ca_sp_MoveHostBadgeUpdateToLiveConfigBadgeUpdate";
            this.spMoveBadgeUpdate.CommandType = System.Data.CommandType.StoredProcedure;
            this.spMoveBadgeUpdate.Connection = this.scCardAccess;
            this.spMoveBadgeUpdate.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("BeforeDateTime", System.Data.SqlDbType.DateTime, 8),
            new System.Data.SqlClient.SqlParameter("RecordsCopied", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("RecordsDeleted", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("TotalToMove", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("ServerName", System.Data.SqlDbType.VarChar, 64),
            new System.Data.SqlClient.SqlParameter("DatabaseName", System.Data.SqlDbType.VarChar, 64)});
            // 
            // DataPump
            // 
            this.CanShutdown = true;
            this.ServiceName = "CardAccess Datapump Service";

        }

        #endregion

        private System.Data.SqlClient.SqlConnection scCardAccess;
        private System.Data.SqlClient.SqlCommand spMoveEvents;
        private System.Data.SqlClient.SqlCommand spMoveStatus;
        private System.Data.SqlClient.SqlCommand spMoveInlist;
        private System.Data.SqlClient.SqlCommand spMoveBadgeUpdate;
    }
}
