<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Personnel_PersonnelBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Toolbar ID="PersonalToolbar" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:Label ID="lblSrcLastName" runat="server" /> <ig:WebTextEditor ID="srcLastName" runat="server" />
    <asp:Label ID="lblSrcFrstName" runat="server" /> <ig:WebTextEditor ID="srcFrstName" runat="server" />
    <asp:Label ID="lblSrcBadgeForm" runat="server" /> <ig:WebTextEditor ID="srcBadgeForm" runat="server" />
    <asp:CheckBox ID="srcChkBox" runat="server" AutoPostBack="true" OnCheckedChanged="srcChkBox_CheckedChanged" /> <ig:WebTextEditor ID="srcBadgeTo" runat="server" />
    <asp:Label ID="lblSrcFacilityNo" runat="server" /> <ig:WebTextEditor ID="srcFacility" runat="server" />
    <asp:Label ID="lblSrcGrpNo" runat="server" /> <ig:WebDropDown ID="srcGrpNo" runat="server" />
    <ig:WebDropDown ID="srcField" runat="server" AutoPostBack="true" OnValueChanged="srcField_ValueChanged" /> <ig:WebDropDown ID="srcFieldValue" runat="server" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <uc:Grid ID="PersonalGrid" runat="server" DataKeyField="caObjectId,KeyValue1,KeyValue2" OnInitializeRow="PersonalGrid_OnInitializeRow" OnCustomDataBinding="PersonalGrid_CustomDataBinding" />
    <script type="text/javascript">
        // The toolbar's New opens an empty personnel editor; a double-clicked row, that person with the row's badge.
        document.addEventListener('click', function (e) {
            if (e.target.closest('a[data-key="btnNew"]:not([disabled])')) { e.preventDefault(); location.href = 'PersonnelInsertUpdate.aspx'; }
        });
        document.addEventListener('dblclick', function (e) {
            var row = e.target.closest('tr[data-key]');
            if (!row) return;
            var key = row.getAttribute('data-key').split(',');
            location.href = 'PersonnelInsertUpdate.aspx?personId=' + key[0] + '&FCode=' + key[1] + '&BNo=' + key[2];
        });
    </script>
</asp:Content>
