namespace LanraVex.Modules.LanraVexGallery
{
    using System.Globalization;
    using DotNetNuke.Entities.Modules;

    /// <summary>
    /// The module's base view.
    /// </summary>
    public class ViewModuleBase : PortalModuleBase
    {
        /// <summary>
        /// Gets the culture of the page being served.
        /// </summary>
        public string localecode
        {
            // This follows the current thread's culture, for example "en-US". The queries match
            // that value against LocaleCode.
            get { return CultureInfo.CurrentCulture.Name; }
        }
    }
}
