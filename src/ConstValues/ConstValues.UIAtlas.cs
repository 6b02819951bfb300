/*
 * Names the sprite atlases and sprites used by the UI. The scenario entries pair an atlas name
 * with a sprite name; the rest are single atlas names, plus one path and one format string.
 */
namespace ConstValues
{
    public class UIAtlas
    {
        /// <summary>
        /// The first four values are const and get copied into calling code at compile time. The
        /// fields from _atlasHeroIcon on are static and can be reassigned at run time.
        /// </summary>
        public const string _atlasScenarioBG = "ui_atlas_sc_bg";
        public const string _spriteScenarioBG = "sc_bg";

        public const string _atlasScenarioBG2 = "ui_atlas_sc_bg2";
        public const string _spriteScenarioBG2 = "event_cg_bg";

        public const string _atlasScenarioIMG = "ui_atlas_sc_event";
        public const string _spriteScenarioIMG = "event_cg";

        /// <summary>
        /// Unlike its neighbours, this value is a slash-separated path, not an atlas name.
        /// </summary>
        public const string _multiPVPSprite = "UI/pvpIcon/Pvp_Object";

        public static string _atlasHeroIcon = "ui_atlas_hero_face_icon";

        public static string _atlasHeroIcon_big = "ui_atlas_hero_face_icon_big";

        public static string _atlasSkillIcon = "ui_atlas_skill_icon";
        public static string _atlasEnemyIcon = "ui_atlas_enemy_face_icon";
        public static string _atlasItemGearAccWeapon = "ui_atlas_item_equip";
        public static string _atlasItemMaterial = "ui_atlas_item_material";
        public static string _atlasItemEtc = "ui_atlas_item_etc";
        public static string _atlasHeroType = "ui_atlas_hero_types";
        public static string _atlasHeroPromotion = "ui_atlas_item_cover";
        public static string _atlasUIMap = "ui_atlas_select_stage_bg";
        public static string _atlasCrest = "ui_atlas_item_crest";
        public static string _atlasPvpMapSmallbg = "ui_atlas_select_mode_smallbg";

        public static string _atlasSelectChapter = "ui_atlas_select_chapter";

        public static string _atlasGuildLobby = "guild_lobby";
        public static string _atlasScenarioItem = "ui_atlas_sc_item";

        public static string _atlasLoadingBG = "ui_loading_bg";
        /// <summary>
        /// Ends with an underscore, unlike the other names here.
        /// </summary>
        public static string _atlasLoadingChar = "ui_ani_loading_";

        public static string _atlasTutoRenaTip = "ui_atlas_tutorial_renatip";

        public static string _atlasEventIcon = "ui_atlas_event_icon";

        public static string _atlasEmblemIcon = "ui_atlas_guild_icon";

        /// <summary>
        /// D2 pads an integer argument to at least two digits: 5 gives "05", 12 stays "12" and 123
        /// prints in full. A non-integer argument ignores D2.
        /// </summary>
        public static string _atlasHeroBookSprite = "ui_atlas_herobook_{0:D2}_{1}";	// {0:D2} (5 starRank), (6 element).... parameter ex)05_3, 06_4
    }
}
