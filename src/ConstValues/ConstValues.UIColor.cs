/*
 * Keeps UI colors as text: each value is "0x" followed by eight hex digits. Whatever reads them
 * has to parse the string, because none of them is a numeric color.
 */
namespace ConstValues
{
    public class UIColor
    {
        /// <summary>
        /// 0xFFFFFFFF
        /// </summary>        
        public static string _normalIndicatorColor = "0xFFFFFFFF";

        /// <summary>
        /// 0xFFF700FF
        /// </summary>        
        public static string _consecutiveIndicatorColor = "0xFFF700FF";


        /// <summary>
        /// 0xAA68FDFF
        /// </summary>        
        public static string _revengeIndicatorColor = "0xAA68FDFF";

        /// <summary>
        /// 0xFFC300FF
        /// </summary>        
        public static string _consecutiveGradientTopColor = "0xFFC300FF";

        /// <summary>
        /// 0xFEFFB8FF
        /// </summary>        
        public static string _consecutiveGradientBottomColor = "0xFEFFB8FF";

        /// <summary>
        /// 0xB200FFFF
        /// </summary>        
        public static string _revengeGradientTopColor = "0xB200FFFF";

        /// <summary>
        /// 0xF5C9FFFF
        /// </summary>        
        public static string _revengeGradientBottomColor = "0xF5C9FFFF";

        //=========================
        // 닉네임 폰트 색깔
        //=========================
        public static string _blueNickNameColor = "0x00BEFFFF";

        public static string _redNickNameColor = "0xFF0000FF";

        /// <summary>
        /// Holds the same text as _normalIndicatorColor, but the two fields can be changed
        /// separately.
        /// </summary>
        public static string _normalNickNameColor = "0xFFFFFFFF";

        /// <summary>
        /// This field and the three below hold the same value, so the blue and red backgrounds and
        /// outlines match until one of them is changed.
        /// </summary>
        public static string _blueNickNameBackgroundColor = "0x000000FF";

        public static string _redNickNameackgroundColor = "0x000000FF";
        
        public static string _blueOutLineColor = "0x000000FF";

        public static string _redOutLineColor = "0x000000FF";
    }
}
