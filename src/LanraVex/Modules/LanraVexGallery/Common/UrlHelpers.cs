namespace LanraVex.Modules.LanraVexGallery.Common
{
    using System.Web;

    public static class UrlHelpers
    {
        /// <summary>
        /// Makes an app-relative or root-relative path absolute on the request's scheme, host and port;
        /// any other URL stays as it is.
        /// </summary>
        public static string ToAbsoluteUrl(HttpRequest request, string relativeUrl)
        {
            if (!relativeUrl.StartsWith("~") && !relativeUrl.StartsWith("/"))
            {
                return relativeUrl;
            }
            return request.Url.GetLeftPart(System.UriPartial.Authority) + VirtualPathUtility.ToAbsolute(relativeUrl);
        }
    }
}
