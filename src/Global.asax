<%@ Application Language="C#" %>
<script runat="server">
    // Settings.SessionCounter: the number of open sessions, shown by Admin/InformsData.aspx
    void Session_Start(object sender, EventArgs e)
    {
        synoro.Settings.SessionCounter++;
    }

    void Session_End(object sender, EventArgs e)
    {
        synoro.Settings.SessionCounter--;
    }
</script>
