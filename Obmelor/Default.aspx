<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
