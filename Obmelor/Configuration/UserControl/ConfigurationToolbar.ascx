<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_UserControl_ConfigurationToolbar" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <ig:WebDataMenu ID="tlbConfiguration" runat="server" OnItemClick="tlbConfiguration_ButtonClicked">
      <Items><ig:DataMenuItem Key="btnNew" /><ig:DataMenuItem Key="btnEdit" /><ig:DataMenuItem Key="btnDelete" /><ig:DataMenuItem Key="btnUserRoles" /><ig:DataMenuItem Key="btnSetupPartitions" /><ig:DataMenuItem Key="btnNewMobileCredential" /><ig:DataMenuItem Key="btnCancelActive" /><ig:DataMenuItem Key="btnSave" /><ig:DataMenuItem Key="btnCancel" /><ig:DataMenuItem Key="btnBack" /></Items>
    </ig:WebDataMenu>
    <asp:Label ID="lblBrowserName" runat="server" />
    <script type="text/javascript">
    // A browser's grid row selection (the grid's ClientSideEvent): the Edit and Delete buttons become usable.
    function browserRowSelected(grid, row) {
        document.querySelectorAll('a[data-key=btnEdit][data-href], a[data-key=btnDelete][data-href]').forEach(function (a) {
            a.setAttribute('href', a.getAttribute('data-href'));
            a.removeAttribute('disabled');
        });
    }
    // A browser's New, Edit and Delete buttons (the toolbar's ClientSideEventButton, through the page's own handler):
    // New opens the insert/update page, Edit opens it for the selected row, Delete deletes the selected row through the
    // browser page's own call (?Type=AjaxDelete) and lists again. edit and del name the query values taken from the
    // selected row's columns, e.g. { tzNo: 'No:' }; the row's key is always passed as caObjectID. Other buttons post back.
    function browserButton(key, page, edit, del, selectMessage, deletePrompt, deletedMessage) {
        var row = document.querySelector('tr.selected[data-key]');
        var query = function (names) {
            var q = 'caObjectID=' + encodeURIComponent(row.getAttribute('data-key').split(',')[0]);
            for (var n in names) {
                var cell = row.querySelector('td[data-col="' + names[n] + '"]');
                q += '&' + n + '=' + encodeURIComponent(cell ? cell.textContent : '');
            }
            return q;
        };
        if (key == 'btnNew') { window.location.href = page; return false; }
        if (key != 'btnEdit' && key != 'btnDelete') return true;
        if (!row) { alert(selectMessage); return false; }
        if (key == 'btnEdit') { window.location.href = page + '?' + query(edit); return false; }
        if (!confirm(deletePrompt)) return false;
        var request = new XMLHttpRequest();
        request.open('GET', window.location.pathname + '?Type=AjaxDelete&' + query(del), false);
        request.send();
        if (deletedMessage) alert(deletedMessage);
        window.location.href = window.location.pathname;
        return false;
    }
    </script>
