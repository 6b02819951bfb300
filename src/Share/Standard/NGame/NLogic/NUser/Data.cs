/*
 * Packed snapshot of one player's battle loadout, marshalled as one fixed-size block: identity,
 * hero, equipment, skills, crests, buffs, skins and guild details. Every array and string is
 * stored inline at its declared size, so the struct's byte size never changes with its content.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NUser
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Data
    {
        public E_Team.Enum eTeam;
        public ushort wUID;

        public uint nHeroType;
        public uint nLevel;
        public ushort wStarGradeIndex;
        public byte wPromotion;
        public ushort wWeaponSkin;
        public byte bySpawnIndex;
        /// <summary>
        /// These count bytes sit beside fixed arrays, but the arrays still marshal at their full
        /// lengths of 7, 18 and 30 elements, whatever the counts hold.
        /// </summary>
        public byte byEquipItemCount;
        public byte byCrestCount;
        public byte byBookBuffCount;
        public ulong nAuthIndex;

        public byte byAIPlayer;

        public uint nAINickIndex;

        public byte byTier;

        /// <summary>
        /// Inline buffer of 25 characters including the terminating null, so at most 24 characters
        /// are kept; the guild name below works the same way with 29.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string strNickNameUTF8;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 29)]
        public string strGuildNameUTF8;

        /// <summary>
        /// The four equipment arrays all have length 7, so one index can address an item across all
        /// of them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] arrEquipItemIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] arrEquipItemPartsIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] arrEquipItemReinforceLevel;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] arrEquipItemSmeltStep;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public int[] arrSkillIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public int[] arrSkillLevel;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] arrSkillType;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public int[] arrCrestIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public int[] arrBookBuffIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public int[] arrJewelIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] arrSkinHeroIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] arrSkinGradeLevel;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public int[] arrGuildBuffIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] arrGuildBuffLevel;
    }
}
