/*
 * A plain holder of three public fields with no methods or checks, so every value stays as set.
 */
using DataForm;
using DataTable;
using PacketModel;
using QueryForm;
using StaticFunction;
using UnityEngine;

namespace SkillSystem
{
    //도감 패시브 정보(Passive Skill)
    public class BookPassiveInfo
    {
        public int _passiveIndex;
        public int _passiveLevel;
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool _actived;
    }
} // namespace SkillSystem
