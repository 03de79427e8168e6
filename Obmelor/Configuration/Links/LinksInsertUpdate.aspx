<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Links_LinksInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upConfigurationEditorToolBar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbLink" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblLinkID" runat="server" />
    <ig:WebNumericEditor ID="spLinkNo" runat="server" />
    <asp:Label ID="lblPanel" runat="server" />
    <ig:WebDropDown ID="cboPanel" runat="server" AutoPostBack="true" OnSelectionChanged="cboPanel_SelectedRowChanged" />
    <asp:Label ID="lblName" runat="server" />
    <ig:WebTextEditor ID="txtLinkName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:Label ID="lblEnableSchedule" runat="server" />
    <ig:WebDropDown ID="cmbEnableSchedule" runat="server" />
    <igmisc:WebGroupBox ID="grpChild" runat="server" />
    <asp:Table ID="Table1" runat="server" />
    <asp:CheckBox ID="chkEnabled" runat="server" />
    <asp:CheckBox ID="chkReportActivity" runat="server" />
    <asp:CheckBox ID="chkAlertRequireResponse" runat="server" />
    <asp:CheckBox ID="chkDialUpOnActivation" runat="server" />
    <asp:Label ID="lblAlertPriority" runat="server" />
    <ig:WebNumericEditor ID="spAlertPriority" runat="server" />
    <asp:Label ID="lblManualPrivilege" runat="server" />
    <ig:WebDropDown ID="cmbManualPrivilege" runat="server" />
    <asp:Label ID="lblLinkToRemoteLink" runat="server" />
    <ig:WebDropDown ID="cmbLinkToRemoteLink" runat="server" />
    <asp:Table ID="Table3" runat="server" />
    <igmisc:WebGroupBox ID="grpInputs" runat="server" />
    <ig:WebDropDown ID="cmbInput1" runat="server" />
    <ig:WebDropDown ID="cmbInput2" runat="server" />
    <ig:WebDropDown ID="cmbInput3" runat="server" />
    <ig:WebDropDown ID="cmbInput4" runat="server" />
    <ig:WebDropDown ID="cmbInput5" runat="server" />
    <asp:Label ID="lblTrackSchedule" runat="server" />
    <ig:WebDropDown ID="cmbTrackSchedule" runat="server" />
    <asp:Table ID="Table5" runat="server" />
    <igmisc:WebGroupBox ID="grpOn" runat="server" />
    <ig:WebDropDown ID="cmbOn1" runat="server" />
    <ig:WebDropDown ID="cmbOn2" runat="server" />
    <ig:WebDropDown ID="cmbOn3" runat="server" />
    <ig:WebDropDown ID="cmbOn4" runat="server" />
    <ig:WebDropDown ID="cmbOn5" runat="server" />
    <igmisc:WebGroupBox ID="grpOff" runat="server" />
    <ig:WebDropDown ID="cmbOff1" runat="server" />
    <ig:WebDropDown ID="cmbOff2" runat="server" />
    <ig:WebDropDown ID="cmbOff3" runat="server" />
    <ig:WebDropDown ID="cmbOff4" runat="server" />
    <ig:WebDropDown ID="cmbOff5" runat="server" />
    <igmisc:WebGroupBox ID="grpTrack" runat="server" />
    <ig:WebDropDown ID="cmbTrack1" runat="server" />
    <ig:WebDropDown ID="cmbTrack2" runat="server" />
    <ig:WebDropDown ID="cmbTrack3" runat="server" />
    <ig:WebDropDown ID="cmbTrack4" runat="server" />
    <ig:WebDropDown ID="cmbTrack5" runat="server" />
    <asp:Label ID="lblMapName" runat="server" />
    <ig:WebTextEditor ID="txtFacilityMap" runat="server" />
    <td id="map_cell_image" runat="server"></td>
    <asp:Label ID="lblMapDescription" runat="server" />
    <ig:WebTextEditor ID="txtMapDescription" runat="server" />
    <asp:Table ID="tblvwLocation" runat="server" />
    <asp:Table ID="tblLocationMaster" runat="server" />
    <asp:Label ID="lblLocation" runat="server" />
    <ig:WebTextEditor ID="txtLocation" runat="server" />
    <asp:Label ID="lblRemarks" runat="server" />
    <asp:TextBox ID="txtRemarks" runat="server" />
    <script type="text/javascript">
    // The link number check of the page's callback: "number,2,panel" asks whether the number is taken on the panel
    // ("1,2" taken, "0,2" free); "next,1" gives a panel's next free number.
    var Client;
    function ClientCallback(result) {
        var reply = result.split(','), linkNo = document.getElementById('<%= spLinkNo.ClientID %>');
        if (reply[1] == '1') linkNo.value = reply[0];
        else if (reply[0] == '1') { alert('<%= HttpUtility.JavaScriptStringEncode(ExistDataMessage) %>'); linkNo.focus(); }
    }
    document.getElementById('<%= spLinkNo.ClientID %>').addEventListener('change', function () {
        Client = this.value + ',2,' + document.getElementById('<%= cboPanel.ClientID %>').value;
        WebForm_DoCallback('__Page', Client, ClientCallback, null, null, false);
    });
    </script>
</asp:Content>
