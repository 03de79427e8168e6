<%@ WebService Language="C#" Class="EventsWebService" %>
