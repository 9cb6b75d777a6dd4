namespace LanraVex.Modules.LanraVexGallery.Common
{
    public static class edsJquery
    {
        /// <summary>
        /// The name of the jQuery object that the views' scripts use.
        /// </summary>
        public const string jQVersion = "jQuery";
    }
}
