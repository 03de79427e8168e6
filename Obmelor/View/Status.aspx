<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="View_Status" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <igmisc:WebGroupBox ID="groupLiveEvents" runat="server" />
    <table id="deviceStatusGrid">
        <thead><tr>
            <th data-column="0"><%= GroupName %></th><th data-column="1"><%= Description %></th><th data-column="2"><%= DeviceName %></th>
            <th data-column="3"><%= PanelName %></th><th data-column="4"><%= PanelNo %></th><th data-column="5"><%= DeviceNo %></th>
            <th data-column="6"><%= LastChange %></th>
        </tr></thead>
        <tbody></tbody>
    </table>
    <h3><%= WirelessLocks %></h3>
    <table id="gatewayStatusGrid">
        <thead><tr>
            <th data-column="0"><%= Address %></th><th data-column="1"><%= COMPort %></th><th data-column="2"><%= DeviceId %></th>
            <th data-column="4"><%= Version %></th><th data-column="5"><%= Status %></th><th><%= Signal %></th><th data-column="8"><%= LastUpdated %></th>
        </tr></thead>
        <tbody></tbody>
    </table>
    <script type="text/javascript">
        // The device and gateway status grids: their rows come from the page's own web service (statusWebService.asmx,
        // LoadDeviceStatus and LoadWirelessLockStatus), one per device or gateway (each gateway's locks in rows under it), in the
        // columns that DeviceGridClientColumnIndices and WirelessLocksGridClientColumnIndices number; a click on a heading sorts by it.
        function statusGrid(id, method, cells, innerCells) {
            var grid = document.getElementById(id), column = -1, sortType = "ASC";
            function cell(row, text) { row.insertCell(-1).appendChild(document.createTextNode(text == null ? "" : text)); }
            function load() {
                var request = new XMLHttpRequest();
                request.open("POST", "<%= ResolveUrl("~/statusWebService.asmx/") %>" + method);
                request.setRequestHeader("Content-Type", "application/json; charset=utf-8");
                request.onload = function () {
                    if (request.status != 200) return;
                    var body = grid.tBodies[0], items = JSON.parse(JSON.parse(request.responseText).d) || [];
                    while (body.rows.length) body.deleteRow(0);
                    function addRow(values) { var row = body.insertRow(-1); values.forEach(function (v) { cell(row, v); }); }
                    items.forEach(function (d) {
                        addRow(cells(d));
                        if (innerCells) (d.InnerFrameClass || []).forEach(function (i) { addRow(innerCells(i)); });
                    });
                };
                request.send(JSON.stringify({ sortType: sortType, columnIndex: column, timeFormat: 1, operatorLoginName: "<%= OperatorLoginName %>" }));
            }
            grid.tHead.onclick = function (e) {
                var clicked = parseInt(e.target.getAttribute("data-column"), 10);
                if (isNaN(clicked)) return;
                sortType = clicked == column && sortType == "ASC" ? "DESC" : "ASC";
                column = clicked;
                load();
            };
            load();
        }
        statusGrid("deviceStatusGrid", "LoadDeviceStatus", function (d) { return [d.StringItem1, d.StringItem2, d.StringItem3, d.StringItem4, d.IntItem2, d.IntItem3, d.DateItem1]; });
        statusGrid("gatewayStatusGrid", "LoadWirelessLockStatus", function (g) { return [g.StringItem3, g.IntItem1, g.StringItem1, g.StringItem5, g.StringItem4, "", g.DateItem1]; },
            function (l) { return [l.StringItem3, l.IntItem1, l.StringItem1, l.StringItem4, l.StringItem5, l.StringItem7, l.DateItem1]; });
    </script>
</asp:Content>
