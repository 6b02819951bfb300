/*
 * Tag constants and helpers that classify 2D colliders by tag; both helpers return false for a
 * null collider.
 */
using UnityEngine;

namespace Common
{
    public class Tags
    {
        public const string PLAYER = "Player";
        public const string AI_PLAYER = "AIPlayer";
        public const string NPC = "NPC";

        public static bool IsPlayerTag(Collider2D other)
        {
            return other != null && (other.CompareTag(PLAYER) || other.CompareTag(AI_PLAYER));
        }


        /// <summary>
        /// Wave units are Player or NPC tagged; AIPlayer tags do not count here, unlike in
        /// IsPlayerTag.
        /// </summary>
        public static bool IsWaveUnitTag(Collider2D other)
        {
            return other != null && ((other.CompareTag(PLAYER)) || (other.CompareTag(NPC)));
        }
	}
}
