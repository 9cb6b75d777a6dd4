/*
 * Adds link and script elements to the page head, keeping a flag per path in Page.Items so that a
 * path registered again, by this or any other ResourceManager on the same page during the request,
 * adds nothing further.
 */
namespace LanraVex.Modules.LanraVexGallery.Common
{
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Adds stylesheets and scripts to the page's head, once for each path.
    /// </summary>
    public class ResourceManager
    {
        private readonly Page page;

        public ResourceManager(Page page)
        {
            this.page = page;
        }

        public void RegisterStyleSheet(string path)
        {
            HtmlLink link = new HtmlLink();
            link.Href = path;
            link.Attributes["rel"] = "stylesheet";
            link.Attributes["type"] = "text/css";
            Register(path, link);
        }

        public void RegisterScript(string path)
        {
            HtmlGenericControl script = new HtmlGenericControl("script");
            script.Attributes["type"] = "text/javascript";
            script.Attributes["src"] = path;
            Register(path, script);
        }

        private void Register(string path, Control control)
        {
            string key = "LanraVexGallery_Resource_" + path;
            // The flag is keyed by path alone, so a stylesheet and a script sharing one path share
            // one flag and only the first is added.
            if (page.Items[key] == null)
            {
                page.Items[key] = true;
                page.Header.Controls.Add(control);
            }
        }
    }
}
