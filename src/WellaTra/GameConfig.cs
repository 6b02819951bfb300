/*
 * Holds fixed app identifiers and a debug flag as compile-time constants. Also declares
 * ConfigInterface, whose methods match the queries WELLATRA makes on PlatformGame.config().
 */
namespace WellaTra
{
    class GameConfig
    {
        public const string APP_KEY = @"YOUR_APP_KEY";
        public const string APP_SECRET = @"YOUR_APP_SECRET";
        public const string CMBI_CHANNEL_ID = @"YOUR_CMBI_APP_ID";
        /// <summary>
        /// A const is copied into every assembly compiled against it, so changing the value needs a
        /// rebuild of those callers.
        /// </summary>
        public const bool DEBUG = true;
    }
    /// <summary>
    /// Abstract set of runtime configuration queries; ConfigInterfaceImplAndroid answers them
    /// through the Java bridge.
    /// </summary>
    public abstract class ConfigInterface
    {
        public abstract bool isLog();

        public abstract string ip();

        /**
         * 0: 正式模式
         * 1: 测试模式
         */
        public abstract int mode();

        public abstract bool isLandscape();

        public abstract string appVersionName();

        public abstract int appVersionCode();

        public abstract string deviceId();

        public abstract string sdkVersionName();

        public abstract  int sdkVersionCode();

        public abstract string channelVersion();

        public abstract string appKey();

        public abstract string appSecret();

        public abstract string channelId();

        public abstract string cmbiChannelId();

        public abstract string appName();

        public abstract string networkType();
    }

}
