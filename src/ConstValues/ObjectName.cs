/*
 * Names of child objects, pools and paths used to look things up inside game objects, kept
 * together so that every lookup shares one spelling.
 */
using UnityEngine;
 
namespace ConstValues
{
    public class ObjectName
    {
        /// <summary>
        /// Mixes static and const strings: the static ones can be reassigned at run time, and the
        /// const ones are compiled into callers.
        /// </summary>
        public static string _nameProjectile = "projectiles";
        public static string _nameHitBox = "hitbox";
        public static string _nameAnimationVectorObj = "anivector";
        public static string _nameGraphic = "graphic";
        public static string _nameSocket = "socket";
        public static string _nameBossBreak = "break";
        public static string _nameMonster = "monster";
        public static string _nameAIGameObject = "ai";
        public static string _nameCollisionCheck = "CollisionCheck";
        public static string _namePlatformCheckCollider = "platform_col";
        public static string _nameColliderBox = "collider_box";
        public static string _nameMonsterPool = "Pool_Monster";

        public const string _nameLaserPoint = "laser_point";
        public const string _nameShadow = "shadow";
        public const string _nameGuardianWall = "guardian_wall";
        public const string _nameCheckWall = "checkwall";
        public const string _nameFallGuard = "FallGaurd";
        public const string _nameSummonPool = "Pool_Summon";
        public const string _nameGoldPool = "Pool_Gold";
        public const string _nameBoxPool = "Pool_Box";
        public const string _namespawnPoint = "spawnpoint";
        public static string _pathEffects = "graphic/effects";
        public static string _namePvpIconOffset = "offset_pvp_icon";
        /// <summary>
        /// Concatenated once at type initialisation, giving "offset_pvp_icon/pvp_icon" and
        /// "offset_pvp_icon/pvp_team_color", slash-separated paths under the offset object.
        /// </summary>
        public static string _namePvpIcon = _namePvpIconOffset + "/pvp_icon";
        public static string _namePvpTeamColor = _namePvpIconOffset + "/pvp_team_color";
        
    }
}
