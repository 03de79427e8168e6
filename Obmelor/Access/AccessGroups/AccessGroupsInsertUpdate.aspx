<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Access_AccessGroups_AccessGroupsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <asp:LinkButton ID="lnkSave" runat="server" Text="Save" OnClientClick="return saveAccessGroup();" />
    <asp:LinkButton ID="lnkCancel" runat="server" OnClick="lnkCancel_OnClick" Text="Cancel" />
    <asp:LinkButton ID="lnkBack" runat="server" />
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <ig:WebTab ID="tbAccessGroups" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <igmisc:WebGroupBox ID="gbTimeZone" runat="server" />
    <asp:Label ID="lblAGNo" runat="server" />
    <ig:WebNumericEditor ID="neAGNo" runat="server" />
    <asp:Label ID="lblAGName" runat="server" />
    <ig:WebTextEditor ID="txtAGName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <asp:Label ID="lblGetTemplate" runat="server" />
    <ig:WebDropDown ID="cboTemplate" runat="server" />
    <asp:CheckBox ID="chkNoPanelUpdate" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <table id="agPanels"><thead><tr><th><%= Panel %></th><th><%= Reader %></th><th><%= TimeSchedule %></th></tr></thead><tbody></tbody></table>
    <div id="agPager"><a href="#" data-page="first"><%= First %></a> <a href="#" data-page="prev"><%= Prev %></a> <span></span> <a href="#" data-page="next"><%= Next %></a> <a href="#" data-page="last"><%= Last %></a></div>
    <script type="text/javascript">
    // The panels and readers of the access group with each reader's time schedule, a page at a time, from the page's
    // GetPanelsData; the schedules chosen are kept across pages and sent with the group to SaveAccessGroup.
    var agQuery = new URLSearchParams(location.search), agOperator = '<%= HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["LoggedOnUser"])) %>';
    var agPageSize = 10, agPage = 0, agTotal = 0, agSchedules = [], agChosen = {};
    function agCall(method, args, done) {
        var request = new XMLHttpRequest();
        request.open('POST', location.pathname + '/' + method, true);
        request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        request.onload = function () { done(JSON.parse(request.responseText).d); };
        request.send(JSON.stringify(args));
    }
    function agShowPage(page) {
        agCall('GetPanelsData', { caObjectId: agQuery.get('caObjectID') || '', agNo: agQuery.get('AGNo') || '', operatorLoginName: agOperator, pageIndex: page, pageSize: agPageSize }, function (d) {
            var data = JSON.parse(d), body = document.querySelector('#agPanels tbody');
            agPage = page; agTotal = data.totalCount; body.innerHTML = '';
            data.lstGuids.forEach(function (panel) {
                panel.InnerFrameClass.forEach(function (reader) {
                    var key = panel.IntItem1 + ':' + reader.IntItem1, row = body.insertRow(), select = document.createElement('select');
                    if (!(key in agChosen)) agChosen[key] = reader.IntItem2;
                    row.insertCell().textContent = panel.StringItem1;
                    row.insertCell().textContent = reader.StringItem1;
                    [{ IntItem1: 0, StringItem1: '' }].concat(agSchedules).forEach(function (s) { select.add(new Option(s.StringItem1, s.IntItem1)); });
                    select.value = agChosen[key];
                    select.onchange = function () { agChosen[key] = parseInt(select.value, 10); };
                    row.insertCell().appendChild(select);
                });
            });
            document.querySelector('#agPager span').textContent = (page + 1) + ' / ' + Math.max(1, Math.ceil(agTotal / agPageSize));
        });
    }
    document.querySelectorAll('#agPager a').forEach(function (a) {
        a.onclick = function () {
            var last = Math.max(0, Math.ceil(agTotal / agPageSize) - 1), to = { first: 0, prev: Math.max(0, agPage - 1), next: Math.min(last, agPage + 1), last: last }[a.getAttribute('data-page')];
            agShowPage(to);
            return false;
        };
    });
    function saveAccessGroup() {
        var name = document.getElementById('<%= txtAGName.ClientID %>').value;
        if (!name.trim()) { alert('<%= HttpUtility.JavaScriptStringEncode(AGNameRequired) %>'); return false; }
        var zones = Object.keys(agChosen).map(function (key) { var k = key.split(':'); return { pnlNo: +k[0], rdrNo: +k[1], timeZone: agChosen[key] }; });
        var partitions = Array.from(document.getElementById('<%= cboPartitionGroup.ClientID %>').selectedOptions).map(function (o) { return o.value; });
        agCall('SaveAccessGroup', { caObjectId: agQuery.get('caObjectID') || '', agNo: document.getElementById('<%= neAGNo.ClientID %>').value, agName: name,
            updateBadge: document.getElementById('<%= chkNoPanelUpdate.ClientID %>').checked, operatorLoginName: agOperator, partitions: partitions, timeZoneList: zones }, function (error) {
            if (error) alert(error); else location.href = 'AccessGroupsBrowser.aspx';
        });
        return false;
    }
    agCall('ResetSessionNull', {}, function () {
        agCall('GetTimeZoneLookup', { operatorLoginName: agOperator }, function (d) { agSchedules = JSON.parse(d); agShowPage(0); });
    });
    </script>
</asp:Content>
