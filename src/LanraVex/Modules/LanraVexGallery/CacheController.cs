namespace LanraVex.Modules.LanraVexGallery
{
    using System;
    using System.Web;
    using System.Web.Caching;

    public static class CacheController
    {
        /// <summary>
        /// Gets the portal's gallery settings from the cache, loaded from the database on a miss.
        /// </summary>
        public static void GetGalleryPortalSettingsFromCache(int portalId, ref GalleryPortalSettings settings)
        {
            // One entry per portal id. A miss reloads from the database and keeps the result for
            // twenty minutes from the insert, since reads do not extend it.
            string cacheKey = "LanraVexGallery_GalleryPortalSettings_" + portalId.ToString();
            GalleryPortalSettings cached = HttpRuntime.Cache[cacheKey] as GalleryPortalSettings;
            if (cached == null)
            {
                cached = DataAcess.GetGalleryPortalSettings(portalId);
                HttpRuntime.Cache.Insert(cacheKey, cached, null, DateTime.Now.AddMinutes(20), Cache.NoSlidingExpiration);
            }
            settings = cached;
        }
    }
}
