/*
 * Keeps the indices of tutorials reported by the server and writes each reported completion state
 * into the Tutorial_Base data table. Each response handler first hands its string to
 * Parser.SetupData and only then reads Parser's getters, so the getters see the response just
 * received. List and clear responses rebuild the state from scratch through InitTutorialList,
 * while save responses merge into it through UpdateTutorialList.
 */
namespace QueryForm
{
    public class TutorialInfo
    {
        public System.Collections.Generic.List<int> _tutorialList = new System.Collections.Generic.List<int>();

        public TutorialInfo()
        {

        }

        public void TutorialList(string data)
        {
            Parser.SetupData(data);

            InitTutorialList();
        }

        public void TutorialSave(string data)
        {
            Parser.SetupData(data);

            // In a non-top-menu update or in the story dungeon, only the tutorial member info is
            // refreshed. Otherwise the member info and the reward items are updated as well.
            if (SingletonMono<TutorialManager>.Instance.IsNonTopMenuUpdate() || SingletonMono<TutorialManager>.Instance.IsStoryDungeon())
            {
                QueryData._HeroInfo.UpdateTutorialMemberInfo();
            }
            else
            {
                QueryData._HeroInfo.UpdateMemberInfo();
                QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
            }

            UpdateTutorialList();
        }

        public void TutorialStart(string data)
        {
            Parser.SetupData(data);

            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
            // The top menu is redrawn after the member and item updates so that it shows the new
            // values.
            UIManager._Instance.UpdateTopMenu();
        }

        public void TutorialClear(string data)
        {
            Parser.SetupData(data);

            QueryData._HeroInfo.UpdateMemberInfo();

            InitTutorialList();
        }

        public void InitTutorialList()
        {
            // Clearing the list and resetting the table first drops any entry absent from this
            // response. With [1, 2] held and [2, 3] received, the list becomes [2, 3].
            _tutorialList.Clear();

            DataTable.Tutorial_Base table = GameData.GetTable<DataTable.Tutorial_Base>();
            table.Reset();

            Parser.GetTutorialClearList().ForEach(obj =>
            {
                DataForm.Tutorial_Base tutorialBase = table.GetTutorial_Base_List_Idx(obj.tutorial_idx);
                if ( null != tutorialBase )
                {
                    // The server's is_complete number is cast straight into the enum, so its
                    // values must line up with eTutorial_State.
                    tutorialBase._Tutorial_State = (DataForm.Tutorial_Base.eTutorial_State)obj.is_complete;
                }

                if (!_tutorialList.Contains(obj.tutorial_idx))
                {
                    _tutorialList.Add(obj.tutorial_idx);
                }
            });
        }

        public void UpdateTutorialList()
        {
            // Unlike InitTutorialList, this neither clears the list nor resets the table, so [1,
            // 2] held and [2, 3] received gives [1, 2, 3].
            Parser.GetTutorialClearList().ForEach(obj =>
            {
                DataTable.Tutorial_Base table = GameData.GetTable<DataTable.Tutorial_Base>();
                DataForm.Tutorial_Base tutorialBase = table.GetTutorial_Base_List_Idx(obj.tutorial_idx);

                if (null != tutorialBase)
                {
                    tutorialBase._Tutorial_State = (DataForm.Tutorial_Base.eTutorial_State)obj.is_complete;
                }

                bool isContain = _tutorialList.Exists(value => value == obj.tutorial_idx);

                if (isContain == false)
                {
                    _tutorialList.Add(obj.tutorial_idx);
                }
            });
        }

        public bool IsTutorialCleared(int Idx, int Type)
        {
            return false;
        }
    }
}
