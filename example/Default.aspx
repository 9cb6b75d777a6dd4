<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="DotNetNuke.Entities.Modules" %>
<%@ Import Namespace="DotNetNuke.Entities.Portals" %>
<script runat="server">
    // The host's tabs, as DNN keeps them: the tab id, its portal id, then the ids of the modules on it.
    static readonly int[][] Tabs = { new[] { 1, 0, 1, 2, 3, 4 }, new[] { 2, 1, 5 } };

    protected void Page_Init(object sender, EventArgs e)
    {
        int tabId;
        int.TryParse(Request.QueryString["tabid"], out tabId);
        int[] tab = Array.Find(Tabs, t => t[0] == tabId) ?? Tabs[0];
        PortalSettings portalSettings = new PortalSettings { PortalId = tab[1], HomeDirectory = "/Portals/" + tab[1] + "/" };
        for (int i = 2; i < tab.Length; i++)
        {
            PortalModuleBase module = (PortalModuleBase)LoadControl("~/DesktopModules/LanraVexGallery/videos/VideoGallery.ascx");
            module.ID = "ctr" + tab[i];
            module.ModuleId = tab[i];
            module.TabId = tab[0];
            module.PortalId = tab[1];
            module.PortalSettings = portalSettings;
            ContentPane.Controls.Add(module);
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>LanraVexGallery</title>
</head>
<body>
    <form id="Form" runat="server">
        <asp:PlaceHolder ID="ContentPane" runat="server" />
    </form>
</body>
</html>
