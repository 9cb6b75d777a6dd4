// Stand-in for DotNetNuke (DNN), the host that loads the module: no registry serves it, and it needs
// IIS and SQL Server. It holds only the members that the module calls.
namespace DotNetNuke.Common
{
    using System;
    using System.Web;

    public static class Globals
    {
        /// <summary>
        /// The current page's URL without its query.
        /// </summary>
        public static string NavigateURL(string controlKey, string[] additionalParameters)
        {
            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Path);
        }
    }
}

namespace DotNetNuke.Common.Utilities
{
    /// <summary>
    /// Only here so that the module's using directive resolves.
    /// </summary>
    public class Null
    {
    }
}

namespace DotNetNuke.Entities.Users
{
    /// <summary>
    /// Only here so that the module's using directive resolves.
    /// </summary>
    public class UserInfo
    {
    }
}

namespace DotNetNuke.Entities.Modules.Actions
{
    /// <summary>
    /// Only here so that the module's using directive resolves.
    /// </summary>
    public class ModuleActionCollection
    {
    }
}

namespace DotNetNuke.Entities.Portals
{
    public class PortalSettings
    {
        public int PortalId { get; set; }

        public string HomeDirectory { get; set; }
    }
}

namespace DotNetNuke.Entities.Modules
{
    using DotNetNuke.Entities.Portals;

    public class PortalModuleBase : System.Web.UI.UserControl
    {
        public int ModuleId { get; set; }

        public int TabId { get; set; }

        public int PortalId { get; set; }

        /// <summary>
        /// The visitor's user id: -1 for an anonymous visitor.
        /// </summary>
        public int UserId { get; set; } = -1;

        public PortalSettings PortalSettings { get; set; }

        /// <summary>
        /// The control's folder, with a trailing slash.
        /// </summary>
        public string ControlPath
        {
            get { return TemplateSourceDirectory + "/"; }
        }
    }
}

namespace DotNetNuke.Services.Localization
{
    using System.Web.Hosting;
    using System.Xml;

    public static class Localization
    {
        /// <summary>
        /// The key's value from the .resx that resourceFileRoot names or, where it names a folder,
        /// from that folder's App_LocalResources/SharedResources.resx.
        /// </summary>
        public static string GetString(string key, string resourceFileRoot)
        {
            if (resourceFileRoot.EndsWith("/"))
            {
                resourceFileRoot = resourceFileRoot + "App_LocalResources/SharedResources.resx";
            }
            XmlDocument resources = new XmlDocument();
            resources.Load(HostingEnvironment.MapPath(resourceFileRoot));
            XmlNode value = resources.SelectSingleNode("/root/data[@name='" + key + "']/value");
            return value == null ? null : value.InnerText;
        }
    }
}

namespace DotNetNuke.Services.Exceptions
{
    using System;
    using System.IO;
    using System.Web.Hosting;

    public static class Exceptions
    {
        /// <summary>
        /// Writes the exception to the site's event log, a text file in its App_Data.
        /// </summary>
        public static void LogException(Exception exc)
        {
            string logFile = HostingEnvironment.MapPath("~/App_Data/EventLog.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(logFile));
            File.AppendAllText(logFile, DateTime.Now.ToString("u") + " " + exc + Environment.NewLine + Environment.NewLine);
        }
    }
}

namespace ASP
{
    /// <summary>
    /// The class that ASP.NET generates from the host's Global.asax.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
