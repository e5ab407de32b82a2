<%@ Application Language="C#" %>
<%@ Import Namespace="Microsoft.AspNet.FriendlyUrls" %>
<script runat="server">
    // the pages redirect to extensionless URLs (~/Pages/Default?1211)
    void Application_Start(object sender, EventArgs e)
    {
        System.Web.Routing.RouteTable.Routes.EnableFriendlyUrls();
    }

    // the pages connect to the Catalog cookie's database: a signed-in user's is the one his login put in his ticket
    void Application_PostAuthenticateRequest(object sender, EventArgs e)
    {
        FormsIdentity identity = User == null ? null : User.Identity as FormsIdentity;
        if (identity != null && Request.Cookies["Catalog"] != null)
            Request.Cookies["Catalog"].Value = identity.Ticket.UserData;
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
