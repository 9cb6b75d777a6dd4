namespace LanraVex.Modules.LanraVexGallery
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using DotNetNuke.Entities.Portals;
    using DotNetNuke.Services.Exceptions;

    /// <summary>
    /// The module's data access: ADO.NET over the site's database, named SiteSqlServer in its web.config.
    /// </summary>
    public class DataAcess
    {
        private const string VideosSelect = "SELECT m.MediaID, COALESCE(l.Title, m.Title) AS Title, COALESCE(l.Description, m.Description) AS Description, m.MediaType, m.Info, m.FileName, m.ThumbUrl, m.Position, m.DateUploaded FROM Media m JOIN Gallery g ON g.GalleryID = m.GalleryID LEFT JOIN MediaLocalization l ON l.MediaID = m.MediaID AND l.LocaleCode = @p2 WHERE g.PortalID = @p0 AND m.GalleryID = @p1 ORDER BY ";

        /// <summary>
        /// Runs a query, its values bound to @p0, @p1 and so on, into a DataSet.
        /// </summary>
        private static DataSet Fill(string sql, params object[] values)
        {
            // A missing SiteSqlServer entry leaves this null, and the next line throws.
            ConnectionStringSettings connectionString = ConfigurationManager.ConnectionStrings["SiteSqlServer"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(connectionString.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString.ConnectionString;
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                // Names follow position: values[0] binds to @p0, values[1] to @p1, and so on. The
                // SQL must use exactly these names.
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i.ToString();
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself. The using block disposes it either
                // way.
                adapter.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// Loads the gallery's title and description, in the locale's translation where there is one.
        /// </summary>
        public static GalleryInfo LoadGalleryInfoByGalleryIDTitleAndDescription(int portalId, int galleryId, string localecode)
        {
            GalleryInfo galInfo = new GalleryInfo();
            DataSet ds = Fill("SELECT COALESCE(l.Title, g.Title), COALESCE(l.Description, g.Description) FROM Gallery g LEFT JOIN GalleryLocalization l ON l.GalleryID = g.GalleryID AND l.LocaleCode = @p2 WHERE g.PortalID = @p0 AND g.GalleryID = @p1", portalId, galleryId, localecode);
            // When no row matches, both fields stay null. When several rows match, the last one
            // wins.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                galInfo.Title = dr[0].ToString();
                galInfo.Description = dr[1].ToString();
            }
            return galInfo;
        }

        /// <summary>
        /// Gets the gallery's videos, the media id first, in random order or ordered by the field that sorting names.
        /// </summary>
        public static DataSet GetRandomVideosFromGallerySorting(int portalId, int galleryId, bool randomize, string sorting, string ascType, string localecode)
        {
            // Random order applies when randomize is true or sorting is "Random". Otherwise
            // sorting must not be null. ascType must read exactly "Acsending" to sort ascending;
            // any other value sorts descending.
            string order = "RANDOM()";
            if (!randomize && sorting != "Random")
            {
                order = "\"" + sorting.Replace("\"", "") + "\"" + (ascType == "Acsending" ? " ASC" : " DESC");
            }
            return Fill(VideosSelect + order, portalId, galleryId, localecode);
        }

        /// <summary>
        /// Gets the gallery's videos in their own order, for the pager.
        /// </summary>
        public static DataSet GetVideosFromGallery(int portalId, int galleryId, bool randomize)
        {
            // randomize is passed through, so true still shuffles despite Position.
            return GetRandomVideosFromGallerySorting(portalId, galleryId, randomize, "Position", "Acsending", "");
        }

        /// <summary>
        /// Gets the row that links the module's article to a gallery, the gallery id in its fifth column.
        /// </summary>
        public static DataSet GetArticleGallery(int portalId, int moduleId, int articleId)
        {
            // The column order is fixed, and the gallery id sits at index 4.
            return Fill("SELECT ArticleGalleryID, PortalID, ModuleID, ArticleID, GalleryID FROM ArticleGallery WHERE PortalID = @p0 AND ModuleID = @p1 AND ArticleID = @p2", portalId, moduleId, articleId);
        }

        public static GalleryPortalSettings GetGalleryPortalSettings(int portalId)
        {
            GalleryPortalSettings gpSetting = new GalleryPortalSettings();
            // With no row for the portal, DisableSharingButtons stays false. With several rows,
            // the last one counts.
            DataSet ds = Fill("SELECT DisableSharingButtons FROM GalleryPortalSettings WHERE PortalID = @p0", portalId);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                gpSetting.DisableSharingButtons = Convert.ToBoolean(dr[0]);
            }
            return gpSetting;
        }

        /// <summary>
        /// Writes the exception, the message, the user and the portal to the site's event log.
        /// </summary>
        public static void LogException(Exception exception, string message, int userId, PortalSettings portalSettings)
        {
            // portalSettings must not be null. The caught exception becomes the inner exception,
            // so its stack trace stays with the logged entry.
            Exceptions.LogException(new Exception(message + " user: " + userId.ToString() + " portal: " + portalSettings.PortalId.ToString(), exception));
        }
    }
}
