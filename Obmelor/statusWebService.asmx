<%@ WebService Language="C#" Class="StatusWebService" %>
