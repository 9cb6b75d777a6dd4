namespace LanraVex.Modules.LanraVexGallery
{
    /// <summary>
    /// A gallery's title and description.
    /// </summary>
    public class GalleryInfo
    {
        /// <summary>
        /// Both stay null when no gallery row matches.
        /// </summary>
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The gallery settings of a portal.
    /// </summary>
    public class GalleryPortalSettings
    {
        /// <summary>
        /// False unless the portal's row says otherwise.
        /// </summary>
        public bool DisableSharingButtons { get; set; }
    }
}
