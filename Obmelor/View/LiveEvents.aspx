<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="View_LiveEvents" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <igmisc:WebGroupBox ID="groupLiveEvents" runat="server" />
    <div><%= EventCountText %> <span id="eventCount"></span></div>
    <table id="liveEventsGrid">
        <thead><tr>
            <th data-column="15"><%= ClassHeaderText %></th><th data-column="16"><%= DescriptionHeaderText %></th><th data-column="17"><%= LocationHeaderText %></th>
            <th data-column="18"><%= PanelDateTimeHeaderText %></th><th data-column="19"><%= AcknowledgeAtHeaderText %></th><th data-column="20"><%= OperatorHeaderText %></th>
            <th data-column="21"><%= PriorityHeaderText %></th><th data-column="22"><%= UtcOffsetHeaderText %></th>
        </tr></thead>
        <tbody></tbody>
    </table>
    <igmisc:WebGroupBox ID="groupPendingAlerts" runat="server" />
    <div><%= PendingAlertCountText %> <span id="alertCount"></span></div>
    <table id="pendingAlertsGrid">
        <thead><tr>
            <th data-column="15"><%= ClassHeaderText %></th><th data-column="16"><%= DescriptionHeaderText %></th><th data-column="17"><%= LocationHeaderText %></th>
            <th data-column="18"><%= AlertDateTimeHeaderText %></th><th data-column="21"><%= PriorityHeaderText %></th><th data-column="22"><%= UtcOffsetHeaderText %></th>
        </tr></thead>
        <tbody></tbody>
    </table>
    <script type="text/javascript">
        // The live events and pending alerts grids: their rows come from the page's own web service (EventsWebService.asmx,
        // GetLiveEventsData and LoadOfflinePendingAlerts), one per event, newest first; a click on a heading sorts by it
        // (the service's column numbers 15 to 22).
        (function () {
            function grid(id, count, method, args, fields) {
                var table = document.getElementById(id), column = 18, sortType = "desc";
                function load() {
                    var request = new XMLHttpRequest();
                    request.open("POST", "<%= ResolveUrl("~/EventsWebService.asmx/") %>" + method);
                    request.setRequestHeader("Content-Type", "application/json; charset=utf-8");
                    request.onload = function () {
                        if (request.status != 200) return;
                        var body = table.tBodies[0], result = JSON.parse(JSON.parse(request.responseText).d);
                        document.getElementById(count).textContent = result.MemberCountX;
                        while (body.rows.length) body.deleteRow(0);
                        result.MemberListX.forEach(function (e) {
                            var row = body.insertRow(-1);
                            fields.forEach(function (f) { row.insertCell(-1).appendChild(document.createTextNode(e[f] == null ? "" : e[f])); });
                        });
                    };
                    args.sortType = sortType; args.columnIndex = column;
                    request.send(JSON.stringify(args));
                }
                table.tHead.onclick = function (e) {
                    var clicked = parseInt(e.target.getAttribute("data-column"), 10);
                    if (isNaN(clicked)) return;
                    sortType = clicked == column && sortType == "asc" ? "desc" : "asc";
                    column = clicked;
                    load();
                };
                load();
            }
            var operatorLoginName = "<%= OperatorLoginName %>";
            grid("liveEventsGrid", "eventCount", "GetLiveEventsData",
                { timeFormat: 1, operatorLoginName: operatorLoginName, pageIndex: 0, cat: -1, status: -1, showAutoAckAll: false },
                ["aClass", "aDescription", "aName", "aEDate", "aAckTStamp", "aAckOpr", "aPriority", "UTCOffset"]);
            grid("pendingAlertsGrid", "alertCount", "LoadOfflinePendingAlerts", { timeFormat: 1, operatorLoginName: operatorLoginName },
                ["aClass", "aDescription", "aName", "aEDate", "aPriority", "UTCOffset"]);
        })();
    </script>
</asp:Content>
