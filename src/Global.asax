<%@ Application Language="C#" %>
<%@ Import Namespace="Microsoft.AspNet.FriendlyUrls" %>
<script runat="server">
    // the pages redirect to extensionless URLs (~/Pages/Default?1211)
    void Application_Start(object sender, EventArgs e)
    {
        System.Web.Routing.RouteTable.Routes.EnableFriendlyUrls();
    }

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
