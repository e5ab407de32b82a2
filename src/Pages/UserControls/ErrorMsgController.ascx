<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.ErrorMsgController" %>
