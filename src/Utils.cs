using System.Configuration;
using log4net;

namespace jalrara
{
    public static class Utils
    {
        public static readonly ILog log = LogManager.GetLogger(typeof(Utils));

        private static SdDB _Dataclass;

        /// <summary>
        /// The connection string named "jalrara" in the running program's config.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["jalrara"].ConnectionString;
            }
        }

        /// <summary>
        /// The shared data context, made on first use.
        /// </summary>
        public static SdDB Dataclass
        {
            get
            {
                if (_Dataclass == null)
                    _Dataclass = new SdDB(ConnectionString);
                return _Dataclass;
            }
        }

        /// <summary>
        /// The column name of a year in the projection tables: "Year 0", "Year 01" … "Year 09",
        /// "Year 10" …
        /// </summary>
        public static string GetYearName(int year)
        {
            return year == 0 ? "Year 0" : "Year " + year.ToString("00");
        }
    }
}
