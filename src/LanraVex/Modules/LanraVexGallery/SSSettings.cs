/*
 * Holds one module's settings as plain strings, each property a setting of the same name; nothing
 * here parses them, so callers convert counts, sizes and flags themselves, and a property never
 * set stays null.
 */
namespace LanraVex.Modules.LanraVexGallery
{
    /// <summary>
    /// The settings of a module, as its Settings.xml holds them.
    /// </summary>
    public class SSSettings
    {
        public string GalleryID { get; set; }
        public string DisplayType { get; set; }
        public string LightboxType { get; set; }
        public string LightboxPadding { get; set; }
        public string LightboxTitle { get; set; }
        public string UseFlowPlayer { get; set; }
        public string VideoPlayerScaling { get; set; }
        public string VideoPlayerLoop { get; set; }
        public string IntegrateBlog { get; set; }
        public string QueryString { get; set; }
        public string VGCSSFile { get; set; }
        public string SSImageHeight { get; set; }
        public string SSImageWidth { get; set; }
        public string VGColumns { get; set; }
        public string ShowTitle { get; set; }
        public string VGSkin { get; set; }
        public string VGNumOfColumns { get; set; }
        public string ShowDescription { get; set; }
        public string PlayOnLoad { get; set; }
        public string AllowFullscren { get; set; }
        public string InitialVolume { get; set; }
        public string RandomizeMedia { get; set; }
        /// <summary>
        /// Where this is passed as sorting to DataAcess.GetRandomVideosFromGallerySorting, "Random"
        /// gives random order and any other value is quoted as the column to order by, its double
        /// quotes stripped.
        /// </summary>
        public string MediaSorting { get; set; }
        /// <summary>
        /// Where this is passed there as ascType, only the exact string "Acsending", spelt so,
        /// orders ascending; any other value, null included, orders descending.
        /// </summary>
        public string MediaSortingAscType { get; set; }
        public string VideoGalleryPagging { get; set; }
        public string SocialSharingButtons { get; set; }
        public string OpenSocialSharingonButton { get; set; }
        public string ShowMediaLink { get; set; }
        public string ShowMediaTitle { get; set; }
        public string ShowMediaDescription { get; set; }
        public string StartPhoto { get; set; }
        public string InfoButton { get; set; }
    }
}
