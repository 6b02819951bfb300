/*
 * Constants for a file-based log: each event type pairs a log file name with a code string,
 * alongside a shared format version, an upload address, a timer interval and a log folder under
 * the application data path.
 */
namespace WellaTra
{
    class CmbiConfig
    {
        /// <summary>
        /// Each _FILENAME constant pairs with the _CODE declared right after it; add and change
        /// both together.
        /// </summary>
        public const string ACTIVE_LOG_FILENAME = "active.log";  //1001
        public const string ACTIVE_LOG_CODE = "1001";  

        public const string REGISTER_BUTTON_LOG_FILENAME = "registerbut.log";  //1015
        public const string REGISTER_BUTTON_LOG_CODE = "1015";

        public const string REGISTER_LOG_FILENAME = "register.log"; //1045
        public const string REGISTER_LOG_CODE = "1045";

        public const string LOGIN_BUT_LOG_FILENAME = "loginbut.log"; //2015
        public const string LOGIN_BUT_LOG_CODE = "2015";

        public const string LOGIN_LOG_FILENAME = "login.log"; //2060
        public const string LOGIN_LOG_CODE = "2060";

        public const string ONLINE_LOG_FILENAME = "online.log"; //9950
        public const string ONLINE_LOG_CODE = "9950";

        public const string RECHARGEBUT_LOG_FILENAME = "rechargebut.log";  //5005
        public const string RECHARGEBUT_LOG_CODE = "5005";

        public const string START_LOG_FILENAME = "start.log";  //1000
        public const string START_LOG_CODE = "1000";

        public const string SDK_START_LOG_FILENAME = "sdkstart.log";  //1003
        public const string SDK_START_LOG_CODE = "1003";

        public const string GAME_EVENT_NEW_LOG_FILENAME = "gameevent_new.log";
        public const string GAME_EVENT_NEW_LOG_CODE = "";

        public const string LOG_VERSION = "v2.1";

        /// <summary>
        /// Resolved once through ServerHostConfig.Url when the class first initializes its statics.
        /// </summary>
        public static readonly string POST_FILE_URL = ServerHostConfig.Url("http://mon.publisher.example:81/AppServer/UploadFileServlet");

        public const int TIMER_INTERVAL = 60000;

        public static readonly string APP_PATH = UnityEngine.Application.dataPath;

        /// <summary>
        /// Ends in a separator, so a file name constant can be appended directly to form a log file
        /// path.
        /// </summary>
        public static readonly string LOG_PATH = APP_PATH + @"\cmbilog\";
    }
}
