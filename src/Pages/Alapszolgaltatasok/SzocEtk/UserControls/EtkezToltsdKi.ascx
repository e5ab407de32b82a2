<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi" %>
