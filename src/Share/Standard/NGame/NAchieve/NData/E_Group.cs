using System;

namespace Share.Standard.NGame.NAchieve.NData
{
    public class E_Group
    {
		public enum Enum : Int32
		{
			None    = 0,

			/// <summary>
			/// Later members count up from 1: Battle 2, Champion 3, Equipment 4, Friend 5.
			/// </summary>
			Event   = 1,            //! 사은품 이벤트
			Battle,                 //! 만월회 활동
			Champion,               //! 챔프 활동
			Equipment,              //! 장비 강화
			Friend,                 //! 친구 관계
			/// <summary>
			/// One past the last group. Inserting a member before it renumbers every member that
			/// follows.
			/// </summary>
			__MAX__,
		};
	};
}
