/*
 * Holds one scenario event row: a command, actor fields and three general float values. Each
 * property in the region reads Value_1, Value_2 or Value_3 in the way one command needs, so the
 * same float can act as a sound index, a stage index, a weather type or a color. Properties with
 * setters write straight back into those floats, so every other property that reads the same slot
 * sees the new value.
 */
using System;

using Scenario;

namespace DataForm
{
    [Serializable]
    public class Scenario_Event_Main
    {
        public int Idx;
        public eScenarioCmd command;
        public string Scenario_Event_Type;
        public int Hero_Idx;
        public string Hero;
        public eActorPosition Hero_Pos;
        public string Position_Type;
        public eActorEmotion Hero_Face;
        public string Face_Type;
        public float Delay;
        public float Value_1;
        public float Value_2;
        public float Value_3;
        public int Sound_Idx;

        #region temp value setting
        /// <summary>
        /// Integer views cast the float toward zero, so a stored 2.9 reads as 2.
        /// </summary>
        public int _SoundIndex
        {
            get
            {
                return (int)Value_1;
            }
        }

        public int _StageIndex
        {
            get
            {
                return (int)Value_1;
            }
        }

        /// <summary>
        /// Enum views drop the fractional part before the number is read as an enum member.
        /// </summary>
        public ePveWeather _WeatherType
        {
            get
            {
                return (ePveWeather)Value_1;
            }
        }
        public int _TargetSpawn
        {
            get
            {
                return (int)Value_1;
            }
        }

        public eUnitStateType _UnitState
        {
            get
            {
                return (eUnitStateType)Value_1;
            }
        }

        /// <summary>
        /// Looping is on only when Value_2 is exactly 1; a value of 2 or 0.5 means off.
        /// </summary>
        public bool _UnitStateLoop
        {
            get
            {
                return Value_2 == 1f; 
            }
        }

        /// <summary>
        /// Convert.ToBoolean on a float is true for any nonzero value, so both 0.5 and -1 turn it
        /// on.
        /// </summary>
        public bool _MoveForce
        {
            get
            {
                return Convert.ToBoolean(Value_1);
            }
        }

        public EmotionManager.EmotionType _EmotionType
        {
            get
            {
                return (EmotionManager.EmotionType)Value_1;
            }
        }

        public int _ChapterIndex
        {
            get
            {
                return (int)Value_1;
            }
        }
        public int _ItemIndex
        {
            get
            {
                return (int)Value_1;
            }
        }

        public int _SpawnIndex
        {
            get
            {
                return (int)Value_1;
            }
        }

        public int _SayIndex
        {
            get
            {
                return (int)Value_1;
            }
        }

        public eDisappear _SayDisappear
        {
            get
            {
                return (eDisappear)Value_2;
            }
        }

        public eColorType _ColorType
        {
            get
            {
                return (eColorType)Value_1;
            }
        }

        /// <summary>
        /// The fade color, alpha and time share Value_1, Value_2 and Value_3 with the other views,
        /// so writing here also changes _ColorType, _ColorR and the rest.
        /// </summary>
        public float _FadeColortype
        {
            get
            {
                return Value_1;
            }

            set
            {
                Value_1 = value;
            }
        }

        public float _FadeAlpha
        {
            get
            {
                return Value_2;
            }

            set
            {
                Value_2 = value;
            }
        }

        public float _FadeTime
        {
            get
            {
                return Value_3;
            }

            set
            {
                Value_3 = value;
            }
        }

        public float _ColorR
        {
            get
            {
                return Value_1;
            }
        }
        public float _ColorG
        {
            get
            {
                return Value_2;
            }
        }
        public float _ColorB
        {
            get
            {
                return Value_3;
            }
        }

        /// <summary>
        /// Setting this to 4 stores 4f in Value_1, after which _StageIndex, _SoundIndex and every
        /// other Value_1 view also return 4.
        /// </summary>
        public int _BGIndex1
        {
            get
            {
                return (int)Value_1;
            }

            set
            {
                Value_1 = value;
            }
        }

        public int _BGIndex2
        {
            get
            {
                return (int)Value_2;
            }

            set
            {
                Value_2 = value;
            }
        }

        public int _CameraShakeIndex
        {
            get
            {
                return (int)Value_1;
            }
        }

        /// <summary>
        /// The value passes through an int cast before it widens back to float, so 1.5 reads as 1.
        /// </summary>
        public float _FaceShakeValue
        {
            get
            {
                return (int)Value_1;
            }
        }

        public int _FaceShakeDir
        {
            get
            {
                return (int)Value_2;
            }
        }

        /// <summary>
        /// Shares Value_2 with _SayDisappear, _UnitStateLoop, _FaceShakeDir and the fade alpha, so
        /// setting it changes all of those.
        /// </summary>
        public int _AnimationChapterType
        {
            get
            {
                return (int)Value_2;
            }

            set
            {
                Value_2 = value;
            }
        }

        public int _TargetEffect_Idx
        {
            get
            {
                return (int)Value_2;
            }
        }

        /// <summary>
        /// Chapter display uses all three slots: the chapter type in Value_1, the string index in
        /// Value_2 and the string color in Value_3.
        /// </summary>
        public eChapterType _ChapterType
        {
            get
            {
                return (eChapterType)Value_1;
            }
        }

        public int _ChapterStringIdx
        {
            get
            { 
                return (int)Value_2;
            }
        }

        public int _ChapterStringColor
        {
            get
            {
                return (int)Value_3;
            }
        }

        #endregion 
    }
}
