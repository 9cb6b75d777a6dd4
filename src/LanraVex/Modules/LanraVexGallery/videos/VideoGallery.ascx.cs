/*
 * Renders one module's video gallery. Page_Load reads the module's Settings.xml into
 * moduleSettings and into several markup and script fragments. It can swap the gallery ID for one
 * linked to an article named in the query string, loads the video rows into dsVideoMedia and binds
 * one page of them to dlVideos through objPageSource. The current page is held in
 * gvVGalPagination.PageIndex. The Prev, Next and PageIndexChanged handlers move that index and
 * rebind, so they rely on Page_Load having filled dsVideoMedia earlier in the same request, which
 * the ASP.NET event order ensures. The helper methods take raw column values (often object or
 * DBNull) and return visibility flags, sizes parsed from embed code, URLs and sharing markup, with
 * moduleSettings and Html5 choosing the player variant. Links built by GetMediaURLBackLink carry
 * MID and MdID, which Page_Load reads on a first request to open the page that holds that video.
 */
namespace LanraVex.Modules.LanraVexGallery
{
    #region Use
    using System;
    using System.Data;
    using DotNetNuke.Common;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Entities.Portals;
    using DotNetNuke.Entities.Users;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Modules.Actions;
    using DotNetNuke.Services.Localization;
    using System.Xml;
    using System.Web.Profile;
    using LanraVex.Modules.LanraVexGallery.Common;
    using System.Text;
    #endregion

    public partial class DesktopModules_LanraVexGallery_Controls_VideoGallery : ViewModuleBase
    {
        /// <summary>
        /// Gets the localized UseLightbox text when the UseLightbox setting is true and Page_Load
        /// hides the gallery panel.
        /// </summary>
        protected Literal ltOpenImage;
        protected Label lblVGTitle;
        protected Label lblVGDescription;
        protected DataList dlVideos;
        protected GridView gvVGalPagination;
        protected LinkButton btnVGPrev;
        protected LinkButton btnVGNext;
        protected Panel pnlVideoGallery;
        protected ObjectDataSource odsIntegrate;
        protected ObjectDataSource odsGetVideos;
        /// <summary>
        /// Reloaded by Page_Load on every request, postbacks included; the paging handlers read
        /// Tables[0] from it and never query data themselves.
        /// </summary>
        protected DataSet dsVideoMedia = new DataSet();
        /// <summary>
        /// Holds every setting as a string. Most checks compare against the exact text "True" or
        /// "False", so a value with other casing matches neither, while the Convert.ToBoolean calls
        /// accept any casing.
        /// </summary>
        public SSSettings moduleSettings = new SSSettings();
        protected XmlDocument gallerySettings = new XmlDocument();
        /// <summary>
        /// Pages the default view of the video table. Its PageSize comes from VGColumns, so that
        /// setting is the number of videos per page, while VGNumOfColumns sets the grid's column
        /// count.
        /// </summary>
        protected PagedDataSource objPageSource = new PagedDataSource();
        /// <summary>
        /// Scheme of the current request, such as http or https; FixProtocol reads it to rewrite
        /// YouTube links.
        /// </summary>
        protected string urlScheme;
        /// <summary>
        /// Either the script statement clip.loop = true; or an empty string, chosen from
        /// VideoPlayerLoop in Page_Load.
        /// </summary>
        protected string loopFlow;
        /// <summary>
        /// Inline style for the sharing area: display:none unless sharing buttons are on and are
        /// not set to open from a button.
        /// </summary>
        protected string ShowSharingStyle;
        /// <summary>
        /// Stylesheet file name minus its last four characters; stays empty when VGCSSFile has four
        /// characters or fewer.
        /// </summary>
        protected string CssClass = "";
        protected string LinkThis;
        protected string ShareThis;
        /// <summary>
        /// Opening of an anchor tag named "a" plus the module ID, e.g. &lt;a name="a412 for module
        /// 412; this string does not close the tag.
        /// </summary>
        protected string ModulNr;
        /// <summary>
        /// Holds the script fragment 'playOnLoad':true or 'playOnLoad':false, set from the
        /// PlayOnLoad setting.
        /// </summary>
        protected string PlayOnLoad;
        /// <summary>
        /// Set to allowfullscreen='true' only when AllowFullscren is "True"; otherwise it stays
        /// null.
        /// </summary>
        protected string AllowFullscren2;
        protected string AllowFullscren;
        /// <summary>
        /// Configured image height minus 25, as text; for example 280 gives "255".
        /// </summary>
        protected string VGheightForced = string.Empty;
        public string jQuery = "";
        /// <summary>
        /// True when the user agent contains android, iphone or ipad. It selects between the HTML5
        /// and non-HTML5 video predicates below.
        /// </summary>
        public bool Html5;

        #region Web Form Designer generated code
        /// <summary>
        /// Casts the request's profile to DefaultProfile; the cast throws if the profile object is
        /// of another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// Casts the running application object to the site's global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Gets the URL string.
        /// </summary>
        /// <param name="oPictureID">The o picture ID.</param>
        /// <returns></returns>
        protected string GetMediaURLBackLink(object oPictureID)
        {
            // Builds a link back to this page that points at one video: the query string is copied
            // and this video and module are added.
            string UrlParameters = "";

            // Copies each current query parameter except home, tabid, def, tabname and language
            // (matched in any case), skipping any key or value that StringHelpers.IsXSSAttack
            // flags, and URL-encodes what remains.
            foreach (string queryKey in Request.QueryString.Keys)
            {
                if (queryKey != null)
                    if (!StringHelpers.IsXSSAttack(queryKey) && queryKey.ToLowerInvariant() != "home" && queryKey.ToLowerInvariant() != "tabid" && queryKey.ToLowerInvariant() != "def" && queryKey.ToLowerInvariant() != "tabname" && queryKey.ToLowerInvariant() != "language")
                    {
                        string queryValue = Request.QueryString[queryKey];
                        if (!StringHelpers.IsXSSAttack(queryValue))
                            UrlParameters = UrlParameters + HttpUtility.UrlEncode(queryKey) + "=" + HttpUtility.UrlEncode(queryValue) + "&";
                    }
            }
            // Throws if the ID is not convertible to an integer; ToDisplay-style null guards are
            // not applied here.
            int picID = System.Convert.ToInt32(oPictureID);
            // MID and MdID are the keys Page_Load reads on a first request to jump to the page
            // that holds this video in this module.
            UrlParameters = UrlParameters + "MID=" + picID.ToString() + "&MdID=" + ModuleId.ToString();
            string[] url = new string[1] { "" };
            // NavigateURL with an empty control key and an empty parameter gives the URL of the
            // current tab.
            string returnString = Globals.NavigateURL("", url);
            // For example, with query ?page=2&tabid=55, video 7 and module 412, the result is the
            // tab URL followed by ?page=2&MID=7&MdID=412, because tabid is dropped.
            returnString = returnString + "?" + UrlParameters;

            return returnString;
        }

        /// <summary>
        /// Returns an iframe for the Facebook like plugin pointing at this video's back link, or an
        /// empty string when SocialSharingButtons is not exactly "True".
        /// </summary>
        protected string GetFacbookIframeLikeButton(object oPictureID)
        {
            string returnString = "";
            if (moduleSettings.SocialSharingButtons == "True")
            {
                int picID = System.Convert.ToInt32(oPictureID);

                // REP_MEDIAURL is a placeholder; it is replaced below by the URL-encoded link.
                returnString = "<iframe src=\"http://www.facebook.com/plugins/like.php?href=REP_MEDIAURL&amp;layout=standard&amp;show_faces=true&amp;width=450&amp;action=like&amp;colorscheme=light&amp;height=35\" scrolling=\"no\" frameborder=\"0\" style=\"border:none; overflow:hidden; width:100%; height:35px;\" allowTransparency=\"true\"></iframe>";

                string backURL = GetMediaURLBackLink(oPictureID);
                // The back link is URL-encoded because it sits inside the href query parameter of
                // the plugin URL.
                string mediaURL = Server.UrlEncode(backURL);
                // A second, encoded query part is appended that repeats MdID and MID and adds
                // socialaction=back.
                mediaURL = mediaURL + Server.UrlEncode("?MdID=" + ModuleId.ToString() + "&MID=" + picID.ToString() + "&socialaction=back");

                returnString = returnString.Replace("REP_MEDIAURL", mediaURL);
            }

            return returnString;
        }
        /// <summary>
        /// Returns a Google +1 div whose data-href is this video's back link, or an empty string
        /// when sharing buttons are not exactly "True".
        /// </summary>
        protected string GetGooglePlusButton(object oPictureID)
        {
            string returnString = "";
            if (moduleSettings.SocialSharingButtons == "True")
            {
                returnString = "<div class=\"g-plusone\" data-size=\"medium\" data-href=\"REP_MEDIAURL\"></div>";

                string backURL = GetMediaURLBackLink(oPictureID);
                // Attribute encoding is used here, not URL encoding, because the link goes
                // straight into an HTML attribute.
                string mediaURL = HttpUtility.HtmlAttributeEncode(backURL);
                returnString = returnString.Replace("REP_MEDIAURL", mediaURL);
            }

            return returnString;
        }

        /// <summary>
        /// Returns a Twitter share anchor whose data-url is this video's back link, or an empty
        /// string when sharing buttons are not exactly "True".
        /// </summary>
        protected string GetTwitterButton(object oPictureID)
        {
            string returnString = "";
            if (moduleSettings.SocialSharingButtons == "True")
            {
                returnString = "<a href=\"https://twitter.com/share\" class=\"twitter-share-button\" data-url=\"REP_MEDIAURL\">Tweet</a>";

                string backURL = GetMediaURLBackLink(oPictureID);
                string mediaURL = HttpUtility.HtmlAttributeEncode(backURL);
                returnString = returnString.Replace("REP_MEDIAURL", mediaURL);
            }

            return returnString;
        }


        /// <summary>
        /// Gets the bits URL.
        /// </summary>
        /// <param name="ourl">The ourl.</param>
        /// <returns></returns>
        protected string GetBitsUrl(object ourl)
        {
            // Drops everything from the first '?' on; for example "media/clip.mp4?v=3" gives
            // "media/clip.mp4". A DBNull value returns its string form unchanged.
            string returnData = ourl.ToString();
            if (ourl != null)
            {
                if (ourl != DBNull.Value)
                {
                    string imageUrl = ourl.ToString();
                    if (imageUrl.Contains("?"))
                    {
                        returnData = imageUrl.Remove(imageUrl.IndexOf('?'));
                    }
                }
            }
            return returnData;
        }

        /// <summary>
        /// Toes the bits.
        /// </summary>
        /// <param name="DisplayWhat">The display what.</param>
        /// <param name="o">The o.</param>
        /// <param name="o2">The o2.</param>
        /// <returns></returns>
        protected bool ToDisplay(string DisplayWhat, object o, object o2)
        {
            // True only when o's text equals DisplayWhat and the media type o2 is not "YouTube".
            // Null or DBNull in either argument gives false. When both are present, exactly one of
            // ToDisplay and ToDisplayBits is true for a matching o.
            if (o != null)
                if (o != DBNull.Value)
                    if (o2 != null)
                        if (o2 != DBNull.Value)
                        {
                            string sTemp = o.ToString();
                            if (DisplayWhat == sTemp && o2.ToString() != "YouTube")
                            {
                                return true;
                            }
                        }
            return false;
        }

        /// <summary>
        /// Toes the bits.
        /// </summary>
        /// <param name="DisplayWhat">The display what.</param>
        /// <param name="o">The o.</param>
        /// <param name="o2">The o2.</param>
        /// <returns></returns>
        protected bool ToDisplayBits(string DisplayWhat, object o, object o2)
        {
            // Mirror of ToDisplay: true only when o's text equals DisplayWhat and o2 is exactly
            // "YouTube", and false on null or DBNull.
            if (o != null)
                if (o != DBNull.Value)
                    if (o2 != null)
                        if (o2 != DBNull.Value)
                        {
                            string sTemp = o.ToString();
                            if (DisplayWhat == sTemp && o2.ToString() == "YouTube")
                            {
                                return true;
                            }
                        }
            return false;
        }

        #region [ === video embed codes === ]
        /// <summary>
        /// For YouTube embeds, returns the parsed size widened by 15 and heightened by 50 as
        /// attribute text. For example, 640x360 gives width="655" height="410, with no quote after
        /// the height digits. Other types give an empty string. A size that is not an integer
        /// throws FormatException.
        /// </summary>
        protected string RepNames(object vidType, object embedCode)
        {
            string returnData = "";

            string type = vidType.ToString();
            string pHeight = GetVideoHeight(vidType, embedCode);
            string pWidth = GetVideoWidth(vidType, embedCode);

            if (type == "YouTube")
            {
                int pw = int.Parse(pWidth) + 15;
                int ph = int.Parse(pHeight) + 50;

                returnData = "width=\"" + pw.ToString() + "\" height=\"" + ph.ToString();
            }
            return returnData;
        }

        /// <summary>
        /// For YouTube embeds, rewrites width="640" and height="360" to 100% so the player fills
        /// its container. Embeds with any other exact size pass through unchanged, and non-YouTube
        /// types give an empty string.
        /// </summary>
        protected string RepVidNames(object vidType, object embedCode)
        {
            string returnData = "";

            string type = vidType.ToString();
            string vCode = embedCode.ToString();

            if (type == "YouTube")
            {
                returnData = vCode.Replace("width=\"640\"", "width=100%");
                returnData = returnData.Replace("height=\"360\"", "height=100%");
            }

            return returnData;
        }

        /// <summary>
        /// Returns the width text from a YouTube embed code, or an empty string for other types.
        /// </summary>
        protected string GetVideoWidth(object vidType, object embedCode)
        {
            string returnData = "";

            string type = vidType.ToString();
            string vCode = embedCode.ToString();

            if (type == "YouTube")
            {
                // The offset 7 is the length of width plus =" so the substring starts at the
                // digits; the first occurrence of "width" in the code is used. For example,
                // <iframe width="640" ...> gives "640".
                returnData = vCode.Substring(vCode.IndexOf("width") + 7);//gets width
                if (returnData.Contains("\""))
                {
                    returnData = returnData.Substring(0, returnData.IndexOf("\""));
                }
            }
            return returnData;
        }
        /// <summary>
        /// Returns the height text from a YouTube embed code, or an empty string for other types.
        /// </summary>
        protected string GetVideoHeight(object vidType, object embedCode)
        {
            string returnData = "";

            string type = vidType.ToString();
            string vCode = embedCode.ToString();

            if (type == "YouTube")
            {
                // The offset 8 is the length of height plus =", and the first occurrence of
                // "height" is used. For example, height="360" gives "360".
                returnData = vCode.Substring(vCode.IndexOf("height") + 8);//gets height
                if (returnData.Contains("\""))
                {
                    returnData = returnData.Substring(0, returnData.IndexOf("\""));
                }
            }
            return returnData;
        }

        /// <summary>
        /// YouTube height minus 25 as text, e.g. 360 gives "335"; other types give an empty string.
        /// Throws FormatException when the parsed height is not an integer.
        /// </summary>
        protected string GetVideoHeight2(object vidType, object embedCode)
        {
            string returnData = "";

            string type = vidType.ToString();

            if (type == "YouTube")
            {
                returnData = GetVideoHeight(vidType, embedCode);
                returnData = (int.Parse(returnData) - 25).ToString();
            }


            return returnData;
        }
        /// <summary>
        /// Toes the display video.
        /// </summary>
        /// <param name="DisplayWhat">The display what.</param>
        /// <param name="o">The o.</param>
        /// <param name="o2">The o2.</param>
        /// <param name="o3">The o3.</param>
        /// <returns></returns>
        protected bool ToDisplayVideo(string DisplayWhat, object o, object o2, object o3)
        {

            // True only for a YouTube-typed item whose file path o3 contains .flv (checked in any
            // case) and whose o matches DisplayWhat, regardless of Html5.
            if (o2 != null)
            {
                if (o2 != DBNull.Value)
                {
                    if (o2.ToString() == "YouTube")
                    {
                        string sTemp = o.ToString();

                        if (o3.ToString().ToLower().Contains(".flv"))
                        {
                            if (DisplayWhat == sTemp)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Non-HTML5 predicate: true when o matches DisplayWhat and the client is not HTML5, except
        /// for a YouTube-typed .flv item, which is marked as a collision and excluded.
        /// </summary>
        protected bool ToDisplayVideo2(string DisplayWhat, object o, object o2, object o3)
        {
            // colide marks the case that ToDisplayVideo already covers, so the two predicates
            // never both return true for the same non-HTML5 item.
            bool colide = false;
            if (o2 != null)
            {
                if (o2 != DBNull.Value)
                {
                    if (o3.ToString().ToLower().Contains(".flv"))
                    {
                        if (o2.ToString() == "YouTube")
                        {
                            if (Html5 == false)
                            {
                                colide = true;
                            }
                        }
                    }
                }
            }
            // The collision check above must run first, because this block only reads its result.
            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    string sTemp = o.ToString();
                    if (DisplayWhat == sTemp)
                        if (colide == false)
                            if (Html5 == false)
                            {
                                return true;
                            }

                }
            }

            return false;

        }


        /// <summary>
        /// Same as ToDisplayVideo2, but also requires the player argument to agree with
        /// UseFlowPlayer: "youtube" with "True", or "flv" with "False". Any other player value
        /// always gives false.
        /// </summary>
        protected bool ToDisplayVideo2Flow(string DisplayWhat, object o, object o2, object o3, string player)
        {
            bool colide = false;
            if (o2 != null)
            {
                if (o2 != DBNull.Value)
                {
                    if (o3.ToString().ToLower().Contains(".flv"))
                    {
                        if (o2.ToString() == "YouTube")
                        {

                            if (Html5 == false)
                            {
                                // The collision is set under the same player conditions used for
                                // the result below, so for non-HTML5 clients a YouTube-typed .flv
                                // item never returns true here.
                                if (moduleSettings.UseFlowPlayer == "True" && player == "youtube")
                                {
                                    colide = true;
                                }
                                if (moduleSettings.UseFlowPlayer == "False" && player == "flv")
                                {
                                    colide = true;
                                }

                            }
                        }
                    }
                }
            }
            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    string sTemp = o.ToString();
                    if (DisplayWhat == sTemp)
                        if (colide == false)
                            if (Html5 == false)
                            {
                                // For example, UseFlowPlayer "False" with player "flv" returns
                                // true for a matching non-YouTube item on a desktop client.
                                if (moduleSettings.UseFlowPlayer == "True" && player == "youtube")
                                {
                                    return true;
                                }
                                if (moduleSettings.UseFlowPlayer == "False" && player == "flv")
                                {
                                    return true;
                                }

                            }
                }
            }

            return false;

        }
        /// <summary>
        /// Returns the YouTube embed height unchanged, or an empty string for other types.
        /// </summary>
        protected string GetFlowVideoHeight(object vidType, object embedCode)
        {

            string returnData = "";

            string type = vidType.ToString();

            if (type == "YouTube")
            {
                returnData = GetVideoHeight(vidType, embedCode);
            }

            return returnData;
        }
        /// <summary>
        /// Strips any query string from the file path and passes the rest to
        /// UrlHelpers.ToAbsoluteUrl with the current request.
        /// </summary>
        protected string GetFlowFileName(object objFileName)
        {
            string folderPath = objFileName.ToString();
            try
            {


                if (folderPath.Contains("?"))
                {
                    folderPath = folderPath.Remove(folderPath.IndexOf('?'));
                }
                // If this conversion throws, the empty catch returns the path as far as it got,
                // with the query already removed.
                folderPath = UrlHelpers.ToAbsoluteUrl(Request, folderPath);

            }
            catch
            {

            }
            return folderPath;
        }

        /// <summary>
        /// Returns the script entry poster:'&lt;value&gt;', with its trailing comma when StartPhoto
        /// is exactly "True", and an empty string otherwise.
        /// </summary>
        protected string GetFlowPoster(object objFileName)
        {
            if (moduleSettings.StartPhoto == "True")
            {
                return "poster:'" + objFileName.ToString() + "',";
            }
            return "";

        }
        /// <summary>
        /// Returns the YouTube embed width unchanged, or an empty string for other types.
        /// </summary>
        protected string GetFlowVideoWidth(object vidType, object embedCode)
        {
            string returnData = "";

            string type = vidType.ToString();

            if (type == "YouTube")
            {
                returnData = GetVideoWidth(vidType, embedCode);
            }
            return returnData;
        }

        /// <summary>
        /// HTML5 counterpart of ToDisplayVideo2: true when o matches DisplayWhat on an HTML5
        /// client, except for YouTube-typed .flv items, which are excluded.
        /// </summary>
        protected bool ToDisplayVideoHtml5(string DisplayWhat, object o, object o2, object o3)
        {
            bool colide = false;
            if (o2 != null)
            {
                if (o2 != DBNull.Value)
                {

                    if (o3.ToString().ToLower().Contains(".flv"))
                    {

                        if (o2.ToString() == "YouTube")
                        {

                            if (Html5 == true)
                            {
                                colide = true;
                            }
                        }
                    }
                }
            }

            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    string sTemp = o.ToString();

                    if (DisplayWhat == sTemp)
                        if (colide == false)
                        {
                            if (Html5 == true)
                            {
                                return true;
                            }
                        }
                }
            }

            return false;

        }
        #endregion

        /// <summary>
        /// Rewrites each FolderISAK token in the text to InlineISAsubfolder; throws on a null
        /// value.
        /// </summary>
        protected string ShowTitle(object oTitle)
        {
            return oTitle.ToString().Replace("FolderISAK", "InlineISAsubfolder");
        }

        /// <summary>
        /// Applies the same FolderISAK to InlineISAsubfolder rewrite to a description.
        /// </summary>
        protected string ShowDescription(object oDescription)
        {
            return oDescription.ToString().Replace("FolderISAK", "InlineISAsubfolder");
        }

        /// <summary>
        /// Prepares a description for the Flash player: removes matching anchor tags, encodes line
        /// breaks and applies the FolderISAK rewrite.
        /// </summary>
        protected string ShowDescriptionInFlash(object oDescription, object oPictureID)
        {
            string aux = oDescription.ToString();
            // Matches only opening anchor tags whose attribute is written href__= with a quoted
            // value of the form shown. Closing </a> tags are not matched, and the unescaped dots
            // accept any character.
            string repLink = @"<(a)[^>]*(\s)href__=(\s)*(""|')(([\w]*:)?//)?../[^:>]*(""|')[^>]*>";
            aux = System.Text.RegularExpressions.Regex.Replace(aux, repLink, string.Empty);
            // Each platform newline becomes the token <la_br/>, so the text reaches the player as
            // a single line.
            aux = aux.Replace(Environment.NewLine, "<la_br/>");
            return aux.Replace("FolderISAK", "InlineISAsubfolder");
        }

        /// <summary>
        /// Titles to display.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        protected bool TitleToDisplay(object o)
        {
            // True when the title is non-null, not DBNull, non-empty and ShowMediaTitle is
            // anything but "False", so an unset setting counts as show.
            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    if (moduleSettings.ShowMediaTitle != "False")
                    {
                        string sTemp = o.ToString();

                        if (sTemp.Length > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Descriptions the to display.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        protected bool DescriptionToDisplay(object o)
        {
            // Same rule as TitleToDisplay, using the description and ShowMediaDescription.
            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    if (moduleSettings.ShowMediaDescription != "False")
                    {
                        string sTemp = o.ToString();

                        if (sTemp.Length > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns videoGalleryPictureTitle when a non-empty title or description is present and
        /// its setting is exactly "True"; otherwise, or when o is null or DBNull, it returns
        /// videoGalleryPicture. Throws if o2 is null while o is present.
        /// </summary>
        protected string TitleClass(object o, object o2)
        {
            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    string sTemp = o.ToString();
                    string sTemp2 = o2.ToString();
                    if (sTemp.Length > 0 && moduleSettings.ShowMediaTitle == "True")
                    {
                        return "videoGalleryPictureTitle";
                    }
                    if (sTemp2.Length > 0 && moduleSettings.ShowMediaDescription == "True")
                    {
                        return "videoGalleryPictureTitle";
                    }
                }
            }
            return "videoGalleryPicture";
        }

        /// <summary>
        /// Builds the thumbnail path under the portal home directory. For example, home
        /// /Portals/0/, module 412, display type VideoGallery and clip.jpg give
        /// /Portals/0/LanraVexGallery_ID/412/VideoGallery/clip.jpg. Null or DBNull gives an empty
        /// string.
        /// </summary>
        protected string GetThumbPath(object o)
        {
            string returnString = "";
            if (o != null)
            {
                if (o != DBNull.Value)
                {
                    returnString = PortalSettings.HomeDirectory.ToString() + @"LanraVexGallery_ID/" + ModuleId.ToString() + "/" + moduleSettings.DisplayType + "/" + o.ToString();
                }
            }
            return returnString;
        }

        /// <summary>
        /// Gets the size of the light box.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="embedCode">The embed code.</param>
        /// <returns></returns>
        protected string GetLightBoxSize(object info, object embedCode)
        {
            // Returns "width,height" for lightbox sizing. YouTube and Vimeo sizes are parsed from
            // the embed code, and every other type gets the default 700,500. For example,
            // width="640" height="360" gives "640,360".
            string size = "700,500";
            string vType = info.ToString();
            string vCode = embedCode.ToString();
            if (info != null)
            {
                if (info != DBNull.Value)
                {
                    if (vType == "YouTube")
                    {
                        // The height is searched after the width's position in the already
                        // shortened code, so the embed must list width before height.
                        vCode = vCode.Substring(vCode.IndexOf("width") + 7);//gets width
                        string vWidth = vCode.Substring(0, vCode.IndexOf('"'));
                        vCode = vCode.Substring(vCode.IndexOf("height") + 8);
                        string vHeight = vCode.Substring(0, vCode.IndexOf('"'));
                        size = "" + vWidth + "," + vHeight;
                    }
                }
            }

            if (info != null)
            {
                if (info != DBNull.Value)
                {
                    if (vType == "Vimeo")
                    {
                        vCode = vCode.Substring(vCode.IndexOf("width") + 7);//gets width
                        string vWidth = vCode.Substring(0, vCode.IndexOf('"'));
                        vCode = vCode.Substring(vCode.IndexOf("height") + 8);
                        string vHeight = vCode.Substring(0, vCode.IndexOf('"'));
                        size = "" + vWidth + "," + vHeight;
                    }
                }
            }
            return size;
        }

        protected string FixProtocol(object urlCode)
        {
            string s = urlCode.ToString();
            if (urlScheme != "http")
            {
                s = s.Replace("//www.youtube.com", urlScheme + ":" + @"//www.youtube.com");
            }
            return s;
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception in the whole load is logged through DataAcess.LogException with the
            // module and tab IDs instead of being thrown, so the module may render partly
            // configured.
            try
            {
                #region [ === Translate === ]
                // Resource and settings paths are based on ControlPath with "/Desktopmodules/"
                // removed; the Replace is case-sensitive, so only that exact casing is stripped.
                string str = ControlPath.Replace("/Desktopmodules/", "");
                LinkThis = Localization.GetString("lnkThis.Text", str);
                ShareThis = Localization.GetString("lnkThis2.Text", str);
                ModulNr = "<a name=\"a" + base.ModuleId.ToString();
                #endregion

                // Mobile detection compares the lower-cased user agent. A missing user agent
                // leaves Html5 false, which selects the non-HTML5 predicates.
                if (Request.UserAgent != null && (Request.UserAgent.ToLower().Contains("android") || Request.UserAgent.ToLower().Contains("iphone") || Request.UserAgent.ToLower().Contains("ipad")))
                {
                    Html5 = true;
                }

                // Loads the settings file
                gallerySettings.XmlResolver = null;
                // The resolver is set to null before loading, so external entities or DTDs in
                // Settings.xml are not fetched. The file lives at
                // LanraVexGallery_ID/<ModuleId>/Settings.xml under the control path.
                gallerySettings.Load(Server.MapPath(string.Format(@"{0}LanraVexGallery_ID/{1}/Settings.xml", ControlPath.Replace("/Desktopmodules/", ""), ModuleId)));

                XmlNode nodeList;

                nodeList = gallerySettings.DocumentElement;
                bool useLightbox = false;

                // Optional settings follow one pattern: read the node's first child text when the
                // node exists and has children, otherwise use the default shown. Nodes without an
                // else keep whatever SSSettings already holds.
                if (nodeList.SelectSingleNode("UseLightbox") != null)
                {
                    if (nodeList.SelectSingleNode("UseLightbox").HasChildNodes)
                    {
                        bool.TryParse(nodeList.SelectSingleNode("UseLightbox").ChildNodes[0].Value, out useLightbox);
                    }
                }

                // Checks if the module should be rendered.
                if (useLightbox)
                {
                    pnlVideoGallery.Visible = false;
                    ltOpenImage.Text = Localization.GetString("UseLightbox", str);
                }
                // Captured before any helper runs, because FixProtocol reads it while the rows
                // bind.
                urlScheme = HttpContext.Current.Request.Url.Scheme;
                // GalleryID is read without the presence checks used for the other nodes, so a
                // missing or empty node throws and is logged by the outer catch.
                moduleSettings.GalleryID = nodeList.SelectSingleNode("GalleryID").ChildNodes[0].Value.ToString();
                if (nodeList.SelectSingleNode("DisplayType") != null)
                {

                    if (nodeList.SelectSingleNode("DisplayType").HasChildNodes)
                    {
                        moduleSettings.DisplayType = nodeList.SelectSingleNode("DisplayType").ChildNodes[0].Value.ToString();
                    }
                }


                if (nodeList.SelectSingleNode("Lightbox") != null)
                {
                    if (nodeList.SelectSingleNode("Lightbox").HasChildNodes)
                    {
                        moduleSettings.LightboxType = nodeList.SelectSingleNode("Lightbox").ChildNodes[0].Value.ToString();
                    }
                }

                if (nodeList.SelectSingleNode("LightboxPadding") != null)
                {
                    if (nodeList.SelectSingleNode("LightboxPadding").HasChildNodes)
                    {
                        moduleSettings.LightboxPadding = nodeList.SelectSingleNode("LightboxPadding").ChildNodes[0].Value.ToString();
                    }
                }

                if (nodeList.SelectSingleNode("LightboxTitle") != null)
                {
                    if (nodeList.SelectSingleNode("LightboxTitle").HasChildNodes)
                    {
                        // Lower-cased on read, so later comparisons on LightboxTitle must use
                        // lower-case values.
                        moduleSettings.LightboxTitle = nodeList.SelectSingleNode("LightboxTitle").ChildNodes[0].Value.ToString().ToLower();
                    }
                }

                // UseFlowPlayer defaults to "False"; ToDisplayVideo2Flow pairs "True" with the
                // youtube player and "False" with the flv player.
                if (nodeList.SelectSingleNode("UseFlowPlayer") != null)
                {
                    if (nodeList.SelectSingleNode("UseFlowPlayer").HasChildNodes)
                    {
                        moduleSettings.UseFlowPlayer = nodeList.SelectSingleNode("UseFlowPlayer").ChildNodes[0].Value.ToString();
                    }
                    else
                    {
                        moduleSettings.UseFlowPlayer = "False";
                    }
                }
                else
                {
                    moduleSettings.UseFlowPlayer = "False";
                }

                if (nodeList.SelectSingleNode("VideoPlayerScaling") != null)
                {
                    if (nodeList.SelectSingleNode("VideoPlayerScaling").HasChildNodes)
                    {
                        moduleSettings.VideoPlayerScaling = nodeList.SelectSingleNode("VideoPlayerScaling").ChildNodes[0].Value.ToString();
                    }
                    else
                    {
                        moduleSettings.VideoPlayerScaling = "fit";
                    }
                }
                else
                {
                    moduleSettings.VideoPlayerScaling = "fit";
                }
                if (nodeList.SelectSingleNode("VideoPlayerLoop") != null)
                {
                    if (nodeList.SelectSingleNode("VideoPlayerLoop").HasChildNodes)
                    {
                        moduleSettings.VideoPlayerLoop = nodeList.SelectSingleNode("VideoPlayerLoop").ChildNodes[0].Value.ToString();
                    }
                    else
                    {
                        moduleSettings.VideoPlayerLoop = "False";
                    }
                }
                else
                {
                    moduleSettings.VideoPlayerLoop = "False";
                }

                // Builds the loop statement once here so the markup can output loopFlow directly.
                if (moduleSettings.VideoPlayerLoop == "True")
                {
                    loopFlow = @"clip.loop = true; ";
                }
                else
                {
                    loopFlow = "";
                }






                if (nodeList.SelectSingleNode("IntegrateBlog") != null)
                {
                    if (nodeList.SelectSingleNode("IntegrateBlog").HasChildNodes)
                    {
                        moduleSettings.IntegrateBlog = nodeList.SelectSingleNode("IntegrateBlog").ChildNodes[0].Value.ToString();
                    }
                    else
                    {
                        moduleSettings.IntegrateBlog = "False";
                    }
                }
                else
                {
                    moduleSettings.IntegrateBlog = "False";
                }

                // The three select parameters are the portal, the gallery and a fixed "False". The
                // gallery parameter is replaced below when an article link applies.
                odsGetVideos.SelectParameters[0].DefaultValue = PortalId.ToString();
                odsGetVideos.SelectParameters[1].DefaultValue = moduleSettings.GalleryID;
                odsGetVideos.SelectParameters[2].DefaultValue = "False";

                // Article mode: when the named query key is present, the gallery linked to that
                // article replaces the configured one.
                if (moduleSettings.IntegrateBlog == "DotNetNuke")
                {
                    if (nodeList.SelectSingleNode("QueryString") != null)
                    {
                        if (nodeList.SelectSingleNode("QueryString").HasChildNodes)
                        {
                            moduleSettings.QueryString = nodeList.SelectSingleNode("QueryString").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.QueryString = "ArticleID";
                        }
                    }
                    else
                    {
                        moduleSettings.QueryString = "ArticleID";
                    }
                    // The query key defaults to ArticleID; for example ?ArticleID=15 looks up the
                    // gallery linked to article 15 in this module.
                    if (Request.QueryString[moduleSettings.QueryString] != null)
                    {
                        // A throwaway GridView is bound to odsIntegrate only to run its select and
                        // read the result from the rows.
                        GridView gv = new GridView();
                        gv.DataSource = odsIntegrate;
                        odsIntegrate.SelectParameters[0].DefaultValue = PortalId.ToString();
                        odsIntegrate.SelectParameters[1].DefaultValue = ModuleId.ToString();
                        odsIntegrate.SelectParameters[2].DefaultValue = Request.QueryString[moduleSettings.QueryString];
                        gv.DataBind();

                        if (gv.Rows.Count > 0)
                        {
                            // The gallery ID is taken from the fifth cell of the first row; when
                            // there are no rows, the configured gallery stays in use.
                            moduleSettings.GalleryID = gv.Rows[0].Cells[4].Text;

                            // DisplayType is read again here without presence checks, so a missing
                            // node throws inside this branch.
                            moduleSettings.DisplayType = nodeList.SelectSingleNode("DisplayType").ChildNodes[0].Value.ToString();

                            odsGetVideos.SelectParameters[1].DefaultValue = moduleSettings.GalleryID;
                        }
                    }
                }

                //CSS styles, Image size and Columns
                if (moduleSettings.DisplayType == "VideoGallery")
                {
                    // Only the VideoGallery display type renders; any other value hides the panel
                    // in the else branch at the end.
                    if (nodeList.SelectSingleNode("VGCSSFile") != null)
                    {
                        if (nodeList.SelectSingleNode("VGCSSFile").HasChildNodes)
                        {
                            moduleSettings.VGCSSFile = nodeList.SelectSingleNode("VGCSSFile").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.VGCSSFile = "LanraVexGallery_VG1.css";
                        }
                    }
                    else
                    {
                        moduleSettings.VGCSSFile = "LanraVexGallery_VG1.css";
                    }
                    if (nodeList.SelectSingleNode("VGImageHeight") != null)
                    {
                        if (nodeList.SelectSingleNode("VGImageHeight").HasChildNodes)
                        {
                            // VGImageHeight and VGImageWidth are stored in the SSImage fields,
                            // which VGheightForced and the markup read; the defaults are 280 and
                            // 250.
                            moduleSettings.SSImageHeight = nodeList.SelectSingleNode("VGImageHeight").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.SSImageHeight = "280";
                        }
                    }
                    else
                    {
                        moduleSettings.SSImageHeight = "280";
                    }

                    if (nodeList.SelectSingleNode("VGImageWidth") != null)
                    {
                        if (nodeList.SelectSingleNode("VGImageWidth").HasChildNodes)
                        {
                            moduleSettings.SSImageWidth = nodeList.SelectSingleNode("VGImageWidth").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.SSImageWidth = "250";
                        }
                    }
                    else
                    {
                        moduleSettings.SSImageWidth = "250";
                    }

                    if (nodeList.SelectSingleNode("VGColumns") != null)
                    {
                        if (nodeList.SelectSingleNode("VGColumns").HasChildNodes)
                        {
                            // VGColumns defaults to "1" and is parsed as the page size below, so a
                            // non-numeric value throws and is logged.
                            moduleSettings.VGColumns = nodeList.SelectSingleNode("VGColumns").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.VGColumns = "1";
                        }
                    }
                    else
                    {
                        moduleSettings.VGColumns = "1";
                    }

                    if (nodeList.SelectSingleNode("ShowTitle") != null)
                    {
                        if (nodeList.SelectSingleNode("ShowTitle").HasChildNodes)
                        {
                            moduleSettings.ShowTitle = nodeList.SelectSingleNode("ShowTitle").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("VGSkin") != null)
                    {
                        if (nodeList.SelectSingleNode("VGSkin").HasChildNodes)
                        {
                            moduleSettings.VGSkin = nodeList.SelectSingleNode("VGSkin").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("VGNumOfColumns") != null)
                    {
                        if (nodeList.SelectSingleNode("VGNumOfColumns").HasChildNodes)
                        {
                            moduleSettings.VGNumOfColumns = nodeList.SelectSingleNode("VGNumOfColumns").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("ShowDescription") != null)
                    {
                        if (nodeList.SelectSingleNode("ShowDescription").HasChildNodes)
                        {
                            moduleSettings.ShowDescription = nodeList.SelectSingleNode("ShowDescription").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("PlayOnLoad") != null)
                    {
                        if (nodeList.SelectSingleNode("PlayOnLoad").HasChildNodes)
                        {
                            moduleSettings.PlayOnLoad = nodeList.SelectSingleNode("PlayOnLoad").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("AllowFullscren") != null)
                    {
                        if (nodeList.SelectSingleNode("AllowFullscren").HasChildNodes)
                        {
                            moduleSettings.AllowFullscren = nodeList.SelectSingleNode("AllowFullscren").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("InitialVolume") != null)
                    {
                        if (nodeList.SelectSingleNode("InitialVolume").HasChildNodes)
                        {
                            moduleSettings.InitialVolume = nodeList.SelectSingleNode("InitialVolume").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("RandomizeMedia") != null)
                    {
                        if (nodeList.SelectSingleNode("RandomizeMedia").HasChildNodes)
                        {
                            moduleSettings.RandomizeMedia = nodeList.SelectSingleNode("RandomizeMedia").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.RandomizeMedia = "False";
                        }
                    }
                    else
                    {
                        moduleSettings.RandomizeMedia = "False";
                    }

                    if (nodeList.SelectSingleNode("MediaSorting") != null)
                    {
                        if (nodeList.SelectSingleNode("MediaSorting").HasChildNodes)
                        {
                            moduleSettings.MediaSorting = nodeList.SelectSingleNode("MediaSorting").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.MediaSorting = "Random";
                        }
                    }
                    else
                    {
                        moduleSettings.MediaSorting = "Random";
                    }

                    if (nodeList.SelectSingleNode("MediaSortingAscType") != null)
                    {
                        if (nodeList.SelectSingleNode("MediaSortingAscType").HasChildNodes)
                        {
                            moduleSettings.MediaSortingAscType = nodeList.SelectSingleNode("MediaSortingAscType").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.MediaSortingAscType = "Acsending";
                        }
                    }
                    else
                    {
                        moduleSettings.MediaSortingAscType = "Acsending";
                    }

                    if (nodeList.SelectSingleNode("VideoGalleryPagging") != null)
                    {
                        if (nodeList.SelectSingleNode("VideoGalleryPagging").HasChildNodes)
                        {
                            moduleSettings.VideoGalleryPagging = nodeList.SelectSingleNode("VideoGalleryPagging").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.VideoGalleryPagging = "True";
                        }
                    }
                    else
                    {
                        moduleSettings.VideoGalleryPagging = "True";
                    }

                    if (nodeList.SelectSingleNode("SocialSharingButtons") != null)
                    {
                        if (nodeList.SelectSingleNode("SocialSharingButtons").HasChildNodes)
                        {
                            moduleSettings.SocialSharingButtons = nodeList.SelectSingleNode("SocialSharingButtons").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.SocialSharingButtons = "False";
                        }
                    }
                    else
                    {
                        moduleSettings.SocialSharingButtons = "False";

                    }
                    if (nodeList.SelectSingleNode("OpenSocialSharingonButton") != null)
                    {
                        if (nodeList.SelectSingleNode("OpenSocialSharingonButton").HasChildNodes)
                        {
                            moduleSettings.OpenSocialSharingonButton = nodeList.SelectSingleNode("OpenSocialSharingonButton").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.OpenSocialSharingonButton = "False";
                        }
                    }
                    else
                    {
                        moduleSettings.OpenSocialSharingonButton = "False";
                    }
                    if (nodeList.SelectSingleNode("ShowMediaLink") != null)
                    {
                        if (nodeList.SelectSingleNode("ShowMediaLink").HasChildNodes)
                        {
                            moduleSettings.ShowMediaLink = nodeList.SelectSingleNode("ShowMediaLink").ChildNodes[0].Value.ToString();
                        }
                        else
                        {
                            moduleSettings.ShowMediaLink = "False";
                        }
                    }
                    else
                    {
                        moduleSettings.ShowMediaLink = "False";

                    }

                    // Convert.ToBoolean returns false for a null string and throws FormatException
                    // for any text other than true or false in some casing.
                    lblVGDescription.Visible = Convert.ToBoolean(moduleSettings.ShowDescription);
                    if (nodeList.SelectSingleNode("ShowMediaTitle") != null)
                    {
                        if (nodeList.SelectSingleNode("ShowMediaTitle").HasChildNodes)
                        {
                            moduleSettings.ShowMediaTitle = nodeList.SelectSingleNode("ShowMediaTitle").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("ShowMediaDescription") != null)
                    {
                        if (nodeList.SelectSingleNode("ShowMediaDescription").HasChildNodes)
                        {
                            moduleSettings.ShowMediaDescription = nodeList.SelectSingleNode("ShowMediaDescription").ChildNodes[0].Value.ToString();
                        }
                    }

                    if (nodeList.SelectSingleNode("StartPhoto") != null)
                    {
                        if (nodeList.SelectSingleNode("StartPhoto").HasChildNodes)
                        {
                            moduleSettings.StartPhoto = nodeList.SelectSingleNode("StartPhoto").ChildNodes[0].Value.ToString();
                        }
                    }

                    // The portal-wide setting is applied after the module's own
                    // SocialSharingButtons value, so it overrides the module when set.
                    GalleryPortalSettings gpSetting = new GalleryPortalSettings();
                    CacheController.GetGalleryPortalSettingsFromCache(PortalId, ref gpSetting);
                    if (gpSetting.DisableSharingButtons == true)
                    {
                        moduleSettings.SocialSharingButtons = "False";
                    }

                    // PlayOnLoad becomes a script fragment whatever the setting holds; anything
                    // but "True" gives false.
                    if (moduleSettings.PlayOnLoad == "True")
                    {
                        PlayOnLoad = "'playOnLoad':true";
                    }
                    else
                    {
                        PlayOnLoad = "'playOnLoad':false";
                    }
                    if (moduleSettings.AllowFullscren == "True")
                    {
                        AllowFullscren = "'playOnLoad':true";
                        AllowFullscren2 = "allowfullscreen='true'";
                    }
                    // VGNumOfColumns has no default; when unset, Convert.ToInt32 of a null string
                    // gives 0 for RepeatColumns.
                    dlVideos.RepeatColumns = Convert.ToInt32(moduleSettings.VGNumOfColumns);
                    lblVGTitle.Visible = Convert.ToBoolean(moduleSettings.ShowTitle);
                    if (nodeList.SelectSingleNode("InfoButton") != null)
                    {
                        if (nodeList.SelectSingleNode("InfoButton").HasChildNodes)
                        {
                            moduleSettings.InfoButton = nodeList.SelectSingleNode("InfoButton").ChildNodes[0].Value.ToString();
                        }
                    }
                    // InfoButton is overwritten with a script fragment, so any code reading it
                    // after this point gets 'play':true or 'play':false, not the setting.
                    if (moduleSettings.InfoButton == "True")
                    {
                        moduleSettings.InfoButton = "'play':true";
                    }
                    else
                    {
                        moduleSettings.InfoButton = "'play':false";
                    }
                    // Parsed from the image height, e.g. 280 gives "255"; non-numeric text throws
                    // and is logged.
                    VGheightForced = (int.Parse(moduleSettings.SSImageHeight) - 25).ToString();
                    // Removes the four-character extension, e.g. LanraVexGallery_VG1.css becomes
                    // LanraVexGallery_VG1.
                    if (moduleSettings.VGCSSFile.Length > 4)
                    {
                        CssClass = moduleSettings.VGCSSFile.Remove(moduleSettings.VGCSSFile.Length - 4);
                    }

                    // Sharing shows inline only when buttons are on and not set to open on a
                    // button; in the button case, dlVideos_ItemDataBound shows the per-item form
                    // instead.
                    ShowSharingStyle = "display:none";
                    if (moduleSettings.SocialSharingButtons == "True" && moduleSettings.OpenSocialSharingonButton == "False")
                    {
                        ShowSharingStyle = "";

                    }
                    // Pagination visibility follows VideoGalleryPagging, which defaults to "True".
                    gvVGalPagination.Visible = Convert.ToBoolean(moduleSettings.VideoGalleryPagging);
                    // The gallery record is read only when the title or description is shown,
                    // using the gallery ID in effect after any article lookup.
                    if (Convert.ToBoolean(moduleSettings.ShowTitle) || Convert.ToBoolean(moduleSettings.ShowDescription))
                    {
                        GalleryInfo galInfo = DataAcess.LoadGalleryInfoByGalleryIDTitleAndDescription(PortalId, int.Parse(moduleSettings.GalleryID), localecode);
                        lblVGTitle.Text = galInfo.Title;
                        lblVGDescription.Text = galInfo.Description;
                    }

                    if (moduleSettings.UseFlowPlayer == "True")
                    {
                        try
                        {
                            // The player's volume scale runs to 300 percent, so the percent is
                            // divided by 3 and then by 100. For example, 75 gives 0.25. The comma
                            // is replaced so the number is valid in script under cultures that use
                            // a decimal comma, and bad input leaves the value unchanged.
                            moduleSettings.InitialVolume = ((Convert.ToDecimal(moduleSettings.InitialVolume) / 3) / 100).ToString().Replace(",", ".");

                            //flow uses 300 percent as volume
                        }
                        catch
                        {

                        }
                    }

                    // Loads the videos with the randomize, sorting and direction settings and the
                    // current locale; Tables[0] holds the rows, with the video ID in the first
                    // column.
                    dsVideoMedia = DataAcess.GetRandomVideosFromGallerySorting(PortalId, int.Parse(moduleSettings.GalleryID), Convert.ToBoolean(moduleSettings.RandomizeMedia), moduleSettings.MediaSorting, moduleSettings.MediaSortingAscType, localecode);

                    // The GridView's PageIndex is the stored current page, so binding starts from
                    // the page last shown.
                    objPageSource.CurrentPageIndex = gvVGalPagination.PageIndex;
                    objPageSource.DataSource = dsVideoMedia.Tables[0].DefaultView;
                    objPageSource.AllowPaging = true;
                    // Both sizes must match: the querystring jump below computes pages from the
                    // GridView's PageSize and binds them through objPageSource.
                    objPageSource.PageSize = int.Parse(moduleSettings.VGColumns);
                    gvVGalPagination.PageSize = int.Parse(moduleSettings.VGColumns);
                    dlVideos.DataSource = objPageSource;

                    dlVideos.DataBind();

                    pnlVideoGallery.Visible = true;
                    // The index is reset to 0 after binding, so the button states computed next
                    // are those of the first page. PageIndexChanged recomputes them when a jump
                    // follows.
                    objPageSource.CurrentPageIndex = 0;
                    btnVGPrev.Enabled = !objPageSource.IsFirstPage;
                    btnVGNext.Enabled = !objPageSource.IsLastPage;
                    // With one page or none, both navigation buttons are hidden instead of just
                    // disabled.
                    if (objPageSource.PageCount < 2)
                    {
                        btnVGPrev.Visible = false;
                        btnVGNext.Visible = false;

                    }

                    gvVGalPagination.DataBind();

                    int pSize = gvVGalPagination.PageSize;

                    #region [ === Moving to the corresponding slide number - if any value send by querystring === ]
                    if (!IsPostBack)
                    {
                        try
                        {
                            int arg = -1;
                            // The jump applies only on a first request and only when MdID names
                            // this module, so links for other gallery modules on the page are
                            // ignored.
                            if (Request.QueryString["MdID"] != null && Request.QueryString["MID"] != null)
                            {
                                if (Request.QueryString["MdID"] == base.ModuleId.ToString())
                                {
                                    arg = System.Convert.ToInt32(Request.QueryString["MID"]);
                                }
                            }

                            if (arg != -1)
                            {
                                int idToSearch = arg;
                                int counter = 0;
                                int extraCounter = -1;

                                // Scans every row; when the ID appears more than once, the last
                                // match's position wins. extraCounter is the 1-based position of
                                // the match.
                                foreach (DataRow dr in dsVideoMedia.Tables[0].Rows)
                                {

                                    if (dr.ItemArray[0].ToString() == idToSearch.ToString())
                                    {
                                        extraCounter = counter + 1;

                                    }
                                    counter++;
                                }
                                if (extraCounter != -1)
                                {
                                    // Converts the position to a 0-based page. With pSize 4,
                                    // position 8 gives exactly 2, so page index 1; position 9
                                    // gives 2.25, which truncates to page index 2.
                                    decimal pIndex = (Convert.ToDecimal(extraCounter) / Convert.ToDecimal(pSize));

                                    int pIndex2 = System.Convert.ToInt32(Decimal.Truncate(pIndex));

                                    //Just equals!
                                    if (pIndex2 == pIndex)
                                    {
                                        pIndex2 = pIndex2 - 1;
                                        gvVGalPagination.PageIndex = pIndex2;
                                    }
                                    else
                                    {
                                        gvVGalPagination.PageIndex = pIndex2;
                                    }
                                    // Rebinds the list at the chosen page and resets the button
                                    // states. Errors here, such as a non-numeric MID, are
                                    // swallowed by the empty catch.
                                    gvVGalPagination_PageIndexChanged(new System.Object(), new EventArgs());
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    #endregion
                }
                else
                {
                    // Any other display type renders nothing from this control.
                    pnlVideoGallery.Visible = false;
                }
            }
            catch (Exception exc) //Module failed to load
            {
                // Logs the failure with the module ID and the tab ID.
                DataAcess.LogException(exc, "cid: " + ModuleId + " finalUrl: " + TabId, UserId, PortalSettings);
            }
        }
        protected override void OnPreRender(EventArgs e)
        {
            //Render css includes in the page
            ResourceManager rm = new ResourceManager(this.Page);
            // Adds the base stylesheet, then the configured skin stylesheet, then Animate.css, all
            // under videos/LanraVexGallery_VG1. Later sheets can override earlier ones.
            rm.RegisterStyleSheet(ControlPath.Replace("/Desktopmodules/", "") + "/videos/LanraVexGallery_VG1/LanraVexGallery_VG1.css");
            rm.RegisterStyleSheet(ControlPath.Replace("/Desktopmodules/", "") + "/videos/LanraVexGallery_VG1/" + moduleSettings.VGCSSFile);
            rm.RegisterStyleSheet(ControlPath.Replace("/Desktopmodules/", "") + "/videos/LanraVexGallery_VG1/Animate.css");

            rm.RegisterScript(ControlPath.Replace("/Desktopmodules/", "") + "/videos/LanraVexGallery_VG1/jquery.fancybox-1.3.4.js");
            rm.RegisterScript(ControlPath.Replace("/Desktopmodules/", "") + "/videos/LanraVexGallery_VG1/mousewheel.js");
            rm.RegisterScript(ControlPath.Replace("/Desktopmodules/", "") + "/videos/LanraVexGallery_VG1/jquery.easing.js");
            // Copies edsJquery.jQVersion into the public jQuery field for the markup.
            jQuery = edsJquery.jQVersion;
        }
        #endregion

        /// <summary>
        /// Steps back one page from the stored index, rebinds and stores the new index. Failures,
        /// such as an empty dsVideoMedia when the display type is not VideoGallery, are written
        /// into the response as the exception message.
        /// </summary>
        protected void btnVGPrev_Click(object sender, EventArgs e)
        {
            try
            {
                objPageSource.DataSource = dsVideoMedia.Tables[0].DefaultView;
                objPageSource.AllowPaging = true;
                objPageSource.PageSize = int.Parse(moduleSettings.VGColumns);
                // The stored index is decremented here; the button is disabled on the first page,
                // so page -1 is normally not requested.
                objPageSource.CurrentPageIndex = gvVGalPagination.PageIndex - 1;
                dlVideos.DataSource = objPageSource;
                dlVideos.DataBind();
                // The new index is written back to the GridView so the next postback starts from
                // it.
                gvVGalPagination.PageIndex = objPageSource.CurrentPageIndex;
                btnVGNext.Enabled = !objPageSource.IsLastPage;
                btnVGPrev.Enabled = !objPageSource.IsFirstPage;
            }
            catch (Exception exc)
            {
                Response.Output.Write(exc.Message);
            }
        }
        /// <summary>
        /// Steps forward one page; otherwise it works like btnVGPrev_Click, including writing
        /// exception messages into the response.
        /// </summary>
        protected void btnVGNext_Click(object sender, EventArgs e)
        {
            try
            {
                objPageSource.DataSource = dsVideoMedia.Tables[0].DefaultView;
                objPageSource.AllowPaging = true;
                objPageSource.PageSize = int.Parse(moduleSettings.VGColumns);
                // The button is disabled on the last page, so the index normally stays within
                // PageCount.
                objPageSource.CurrentPageIndex = gvVGalPagination.PageIndex + 1;
                dlVideos.DataSource = objPageSource;
                dlVideos.DataBind();
                gvVGalPagination.PageIndex = objPageSource.CurrentPageIndex;
                btnVGNext.Enabled = !objPageSource.IsLastPage;
                btnVGPrev.Enabled = !objPageSource.IsFirstPage;
            }
            catch (Exception exc)
            {
                Response.Output.Write(exc.Message);
            }
        }
        /// <summary>
        /// Empty handler; page changes are handled in gvVGalPagination_PageIndexChanged.
        /// </summary>
        protected void gvVGalPagination_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Rebinds the list at the GridView's current PageIndex and updates the button states
        /// without changing the stored index. Page_Load also calls it directly after a querystring
        /// jump.
        /// </summary>
        protected void gvVGalPagination_PageIndexChanged(object sender, EventArgs e)
        {
            try
            {
                objPageSource.DataSource = dsVideoMedia.Tables[0].DefaultView;
                objPageSource.AllowPaging = true;
                objPageSource.PageSize = int.Parse(moduleSettings.VGColumns);
                // Takes the index already set on the GridView; it computes no offset of its own.
                objPageSource.CurrentPageIndex = gvVGalPagination.PageIndex;
                dlVideos.DataSource = objPageSource;
                dlVideos.DataBind();
                btnVGNext.Enabled = !objPageSource.IsLastPage;
                btnVGPrev.Enabled = !objPageSource.IsFirstPage;
            }
            catch (Exception exc)
            {
                Response.Output.Write(exc.Message);
            }
        }

        protected void dlVideos_ItemCreated(object sender, DataListItemEventArgs e)
        {
            // Hides all three title labels and all three description labels when the matching
            // setting is exactly "False". Each item is expected to contain controls with these
            // IDs, otherwise the cast yields null and setting Visible throws.
            if (moduleSettings.ShowMediaTitle == "False")
            {
                Label mediaTitle = (Label)e.Item.FindControl("mediaTitle");
                mediaTitle.Visible = false;
                mediaTitle.Dispose();
            }

            if (moduleSettings.ShowMediaDescription == "False")
            {
                Label mediaDescription = (Label)e.Item.FindControl("mediaDescription");
                mediaDescription.Visible = false;
                mediaDescription.Dispose();
            }

            if (moduleSettings.ShowMediaTitle == "False")
            {
                Label mediaTitle2 = (Label)e.Item.FindControl("mediaTitle2");
                mediaTitle2.Visible = false;
                mediaTitle2.Dispose();
            }

            if (moduleSettings.ShowMediaDescription == "False")
            {
                Label mediaDescription2 = (Label)e.Item.FindControl("mediaDescription2");
                mediaDescription2.Visible = false;
                mediaDescription2.Dispose();
            }

            if (moduleSettings.ShowMediaTitle == "False")
            {
                Label mediaTitle3 = (Label)e.Item.FindControl("mediaTitle3");
                mediaTitle3.Visible = false;
                mediaTitle3.Dispose();
            }

            if (moduleSettings.ShowMediaDescription == "False")
            {
                Label mediaDescription3 = (Label)e.Item.FindControl("mediaDescription3");
                mediaDescription3.Visible = false;
                mediaDescription3.Dispose();
            }
        }

        protected void dlVideos_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            ///Gets the panels
            Panel EDNNGSocialSharingForm = (Panel)e.Item.FindControl("EDNNGSocialSharingForm");
            // When sharing buttons are on and set to open on a button, the per-item form is set
            // visible. Otherwise its visibility is left as it is in the template.
            if (EDNNGSocialSharingForm != null)
            {
                if (Convert.ToBoolean(moduleSettings.SocialSharingButtons) == true && Convert.ToBoolean(moduleSettings.OpenSocialSharingonButton) == true)
                {
                    EDNNGSocialSharingForm.Visible = Convert.ToBoolean(moduleSettings.SocialSharingButtons);
                    EDNNGSocialSharingForm.Dispose();
                }
            }



            Panel ViewMediaLink = (Panel)e.Item.FindControl("ViewMediaLink");
            if (ViewMediaLink != null)
            {
                // The media link panel follows ShowMediaLink, which defaults to "False" in
                // Page_Load. A panel missing from an item is skipped.
                ViewMediaLink.Visible = Convert.ToBoolean(moduleSettings.ShowMediaLink);
                ViewMediaLink.Dispose();
            }

        }
    }
}
