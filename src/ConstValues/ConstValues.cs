/*
 * Groups fixed values into nested classes by area: general markers, iOS figures, and, under
 * ConstValues.Game, screen size, camera bounds, parking positions, level caps, energy timing,
 * chat, controller, AI and physics tuning. Most are const and compiled into each caller, while the
 * static fields and the static property can change at run time and are read from the class on each
 * use.
 */
using UnityEngine;

namespace ConstValues
{
    public class Normal
    {
		/// <summary>
		/// These members are static rather than const, so they can be reassigned at run time and
		/// are read from the class each time they are used.
		/// </summary>
		public static int _testStageIndex = 99;
        public static string _jsonNon = "non";
        public static string _jsonNone = "none";
        /// <summary>
        /// Matches the suffix Unity appends to the name of an object created by Instantiate.
        /// </summary>
        public static string _objUnityClone = "(Clone)";
    	public static string _strUINoKey = "NoKey_Need_Data";
        public static int _zero = 0;
        public static int _one = 1;
    }

    public class IOS
    {
        public const float _PresureEvent = 4f;
        public const float _IPhoneXNotch = 94.25f;
    }

    namespace Game
    {
        /// <summary>
        /// Inside ConstValues.Game the bare name Normal means this class, not ConstValues.Normal
        /// above, so code outside must qualify which one it uses.
        /// </summary>
        public class Normal
        {
            public const float _oneCharGap = 1f;
            public const float _oneCharHeight = 2f;
            public const float _screenWidth = 12.8f;
            public const float _screenHeight = 7.2f;
            /// <summary>
            /// Folded at compile time: 12.8 * 0.5 = 6.4 wide and, below, 7.2 * 0.5 = 3.6 high.
            /// </summary>
            public const float _screenWidthHalf = _screenWidth * 0.5f;
            public const float _screenHeightHalf = _screenHeight * 0.5f;
            /// <summary>
            /// The four camera limits form a square from -30000 to 30000 on both axes.
            /// </summary>
            public const float _cameraMaxHeight = 30000;
            public const float _cameraMinHeight = -30000;
            public const float _cameraMaxWidth = 30000;
            public const float _cameraMinWidth = -30000;

            /// <summary>
            /// The vectors are static readonly because C# const cannot hold a struct, and new
            /// Vector3(-2000, 0) leaves z at 0.
            /// </summary>
            public static readonly Vector3 _unuseObjectPosition = new Vector3(-2000, 0);
            public static readonly Vector3 _unuseWallPosition = new Vector3(-3000, -3000);
            public static readonly Vector3 _cameraMapCenter = new Vector3(60, -10, -10);
            public static readonly Vector2 _triggerSize = new Vector2(2, 10);
            public static readonly Vector2 _tutotriggerSize = new Vector2(2, 10);
            /// <summary>
            /// Attack and armor levels share the same cap of 999.
            /// </summary>
            public const int _maxAttackLevel = 999;
            public const int _maxArmorLevel = 999;
            public const float _gameMaxRange = 1280;
            /// <summary>
            /// 치트를 했을때 하는 최대값
            /// </summary>
            public const int _cheatMaxHP = 9999999;
            public const int _cheatMaxMP = 9999999;
			public const int _scenarioSubStartIndex = 10000;
			public const int _maxJumpAttackCount = 1;
            public const float _skillFadeRunAlpha = 0.7f;
            public const float _skillFadeRunDuration = 0.25f;
            public const float _skillFadeEndAlpha = 0;
            public const float _skillFadeEndDuration = 0.5f;
            public const float _stageClearWaitTime = 2;
            public const float _stageClearWinPoseTime = 3;
            
            public static readonly Vector2 _blockWallSize = new Vector2(30, 2);
            public static readonly Vector2 _pvp_GuardianWallSize = new Vector2(1.5f, 5);
            public const int _overlapAreaCount = 100;

            public const string _boneShoot = "shoot";

            public const float _weaponRefinementMaxCount = 30;
            public const string _centerNick = "·"; //길드장
            public const int _deviceMemoryLimitMB = 1536;
            public const int _adventureNormalStageMiddleBossNumber = 5;
            public const int _adventureEliteStageMiddleBossNumber = 3;
            public const int _adventureNormalStageBossNumber = 10;
            public const int _adventureEliteStageBossNumber = 6;

            public const int _energyRefreshToolTipShowTime = 10; //스태미나 충전에 필요한 초(10분에서 만분의1)
            public const int _minuteForSecond = 60;
            public const float _energyRefreshCheckTimeInterval = 0.05f; //충전에 필요한 초를 소모할 최대 시간간격
            public const float _energyRefreshAcceptMinValue = 0.1f; //프레임별로 최대 시간간격이 0.05초일때 최소값 0.1이상이여야 스태미나를 깎는다.
            public const float _energyRefreshToolTipShowNeedMinTime = 1f; //충전된 후 툴팁을 보여주기 위한 최소 시간
            public const int _changeGemValue = 30;
        }

        public class PVPNetWork
        {
            /// <summary>
            /// Index 0 selects the first entry of an address list.
            /// </summary>
            public const int _IPAddressListIdx = 0;
        }

        public class Chatting
        {
            public const int _maxWhisperList = 10;
            public const int _maxChatReconnectTryCount = 999999;
            public const int _chatPvpChannel = 0;
            public const int _chatFirstInChannel = 150;
        }

        public class GameController
        {
            public const float _checkControllerWaitTime = 1f;
            public const float _hideMouseCursorWaitTime = 5f;
        }

        public class UIConnection
        {
            /// <summary>
            /// Connection state is an int code, where 0 means on and 1 means off.
            /// </summary>
            public const int _ConnectionOn = 0;
            public const int _ConnectionOff = 1;
        }

        public class AI
        {
            public const float _aiUnitTooFarFromPlayerAmount = 10;
            public const float _aiUnitTeleportPosition = 0.9f; //-0.9~0.9
            public const float _nonBattlePosAdjust = 1.1f;
            public const float _aiFastMoveAmount = 2;
        }
        
        public class Physics
        {
            public const float _physicsAdjust = 24f;
            public const float _physicsFriction = 0.95f;
            public const float _physicsFallAmount = -5;
            public const float _unitGroundCheckDistance = 0.0625f;
            public const float _jumpPer = 115f;
            public const float _doubleJumpPer = 85f;
            public const float _jumpMaxHeight = 3.5f;

            /// <summary>
            /// Unlike the constants around it, this is a settable static property, and it reads 0
            /// until some code assigns it.
            /// </summary>
            public static float _PathFindingUpStairHeight
            {
                get;
                set;
            }

            public const float _maxWeight = 99999;
            public const float _noInteractionWeight = 90000;
            /// <summary>
            /// Plain static ints, so these jump settings may be changed at run time, unlike the
            /// const values above.
            /// </summary>
            public static int _jumpCount = 2;
            public static int _jumpHeight = 10;
            public static int _jumpMass = 1;
        }
    }
}
