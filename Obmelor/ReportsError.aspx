<%@ Page Language="C#" AutoEventWireup="true" Inherits="AppErr" %>
<!DOCTYPE html>
<html><head><title>Error</title></head><body><div id="divMessage" runat="server"></div></body></html>
