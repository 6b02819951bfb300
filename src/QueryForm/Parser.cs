/*
 * Turns a JSON response into typed packet objects and hands them to the rest of the client through
 * static getters. SetupData runs CreatePacketModel. For every class name listed for the
 * PacketModel namespace, that method reads the matching entry under the response's Result object,
 * splits each child into string values and has ModelMappingController map them onto a new
 * instance. The resulting map replaces the shared static _Datas dictionary. Most getters then
 * index _Datas by a fixed key and cast through ConvertToList or ConvertToObject, so SetupData must
 * run before them, and they always see the last response parsed. A few getters wrap rows in Sub*
 * types, attach ItemHeader data, build dictionaries or return defaults when HaveData finds no
 * rows. Failures in the wrapping paths go through ExceptionPop, which requests an error dialog
 * whose confirm callback calls BLUtils.ExitProgrgram, and then rethrows.
 */
using DataForm;
using Newtonsoft.Json.Linq;
using PacketModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace QueryForm
{
    /// <summary>
    /// Holds only static state and static members, so every caller shares one store: the most
    /// recently parsed response, reachable from anywhere without an instance.
    /// </summary>
    public class Parser
    {
        #region ParsingFunction
        /// <summary>
        /// Names of the packet classes to parse. The first CreatePacketModel call that finds this
        /// list empty fetches it from ModelMappingController, and later calls reuse it; if the
        /// fetch yields no names, it is retried on every call. Each name serves both as the JSON
        /// property looked up under Result and as the key stored in the parsed dictionary.
        /// </summary>
        private static List<string> _packetClasses = new List<string>();
        /// <summary>
        /// Namespace passed to ModelMappingController.GetClasses. CreatePacketModel builds the type
        /// names it resolves from the literal "PacketModel." rather than from this field, so
        /// changing this value alone changes which names are listed but not where their types are
        /// looked up.
        /// </summary>
        private static string _classNameSpace = "PacketModel";

        /// <summary>
        /// Parsed data of the latest response, keyed by class name, with one list of instances per
        /// class. After SetupData every name from _packetClasses is present, with an empty list
        /// when the response had no rows for it. Before the first SetupData the dictionary is
        /// empty, so any getter that indexes it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, List<object>> _Datas = new Dictionary<string, List<object>>();

        /// <summary>
        /// Swaps the whole parse result into _Datas, so rows from the previous response are dropped
        /// rather than merged. If parsing throws, the assignment never happens and _Datas keeps its
        /// previous contents.
        /// </summary>
        public static void SetupData(string data)
        {
            _Datas = CreatePacketModel(data);
        }
        private static void CreatePacketClasses()
        {
            _packetClasses = ModelMappingController.GetClasses(_classNameSpace);
        }

        /// <summary>
        /// Builds the class-name-to-instance-list map from a JSON text whose top-level object has a
        /// Result object. Example: with names [A, B] and a Result holding two child entries under A
        /// and nothing under B, the map gets A with two new A instances and B with an empty list. A
        /// text without Result makes the Result lookup below throw NullReferenceException, because
        /// indexing a missing property returns null.
        /// </summary>
        public static Dictionary<string, List<object>> CreatePacketModel(string targetString)
        {
            // The class-name cache is filled before parsing, so it is loaded even when the JSON
            // later turns out to be invalid.
            if (_packetClasses.Count == 0)
            {
                CreatePacketClasses();
            }

            Dictionary<string, List<object>> dicItems = new Dictionary<string, List<object>>();

            // The whole text must be one JSON object. JObject.Parse throws on invalid JSON or on a
            // top-level array or value, before anything is stored.
            JObject jsonResult = JObject.Parse(targetString);



            foreach (string className in _packetClasses)
            {
                List<object> listParsingItems = new List<object>();


                // A class missing from Result gives null, and an empty array or object has no
                // values. Both cases skip the loop but still store an empty list, and that empty
                // list is how HaveData later reports that no rows came.
                JToken jTokenResult = jsonResult["Result"][className];
                if (jTokenResult != null && jTokenResult.HasValues)
                {
                    // Each child of the class entry becomes one instance, in document order: for
                    // an array that is each element, for an object each property.
                    var arrAllContexts = jTokenResult.ToArray();
                    foreach (var context in arrAllContexts)
                    {
                        // Type.GetType returns null when it cannot resolve the built name, and
                        // Activator.CreateInstance then throws ArgumentNullException. The resolved
                        // type also needs a public parameterless constructor.
                        Type type = Type.GetType("PacketModel." + className);
                        var instance = Activator.CreateInstance(type);                     
                        // Every row is read as a flat array of strings, not as typed JSON. Turning
                        // those strings into field values is left to MapAllFields.
                        object[] objValues = ToObjectArray(context);

                        // MapAllFields receives the split strings together with the new instance,
                        // and the instance is stored afterwards in whatever state that call leaves
                        // it.
                        ModelMappingController.MapAllFields(objValues, instance);
                        listParsingItems.Add(instance);
                    }
                }
                // Every name is stored even when it has no rows. A name listed twice in
                // _packetClasses would make Add throw ArgumentException and abort the whole parse.
                dicItems.Add(className, listParsingItems);
            }

            return dicItems;
        }
        /// <summary>
        /// Returns the children of one top-level property of szData as plain objects, without
        /// reading or changing _Datas. A missing property makes jsonResult[szToken] null, and
        /// calling Children on it throws NullReferenceException.
        /// </summary>
        public static List<object> ParseStringToList(string szData, string szToken)
        {
            List<object> list = new List<object>();
            JObject jsonResult = JObject.Parse(szData.ToString());
            List<JToken> myList = jsonResult[szToken].Children().ToList();
            if (myList != null)
            {
                foreach (var one in myList)
                {
                    // ToObject<object> leaves the conversion to Json.NET's handling of the object
                    // type, so the elements are not mapped to any packet class.
                    list.Add(one.ToObject<object>());
                }
            }
            return list;
        }
        /// <summary>
        /// Turns one row token into its string fields by trimming text: it takes the token's text,
        /// drops two characters at each end and splits on quote-comma-quote. Example:
        /// ['10','abc','x'] becomes 10','abc','x after trimming and splits into 10, abc and x. A
        /// value that itself contains ',' is split in two. Text shorter than four characters makes
        /// a Substring call throw ArgumentOutOfRangeException, and exactly four characters yield a
        /// single empty string.
        /// </summary>
        private static object[] ToObjectArray(JToken jToken)
        {
            string tempContext = jToken.ToString();
            tempContext = tempContext.Substring(2);
            tempContext = tempContext.Substring(0, tempContext.Length - 2);
            // The pattern has no regex metacharacters, so Regex.Split works as a literal string
            // split here.
            return Regex.Split(tempContext, "','");
        }
        /// <summary>
        /// Returns the first MemberInfo row, or null when there is none. The key must exist in
        /// _Datas; otherwise the indexer throws KeyNotFoundException before ConvertToObject runs.
        /// Most single-row getters below follow this same pattern.
        /// </summary>
        public static MemberInfo GetMemberInfo()
        {
            return ConvertToObject<MemberInfo>(_Datas["MemberInfo"]);
        }
        public static UserInfoView GetUserInfoView()
        {
            // A row of another type stored under this key also yields null rather than an
            // exception, because ConvertToObject catches the failed cast.
            return ConvertToObject<UserInfoView>(_Datas["UserInfoView"]);
        }
        /// <summary>
        /// Returns its argument unchanged and does not touch _Datas.
        /// </summary>
        public static string GetResult(string result)
        {
            return result;
        }

        #region HeroEquipment


        /// <summary>
        /// Wraps every HeroEquipment row in a SubHeroEquipment, then attaches an item header to
        /// each wrapper. The _Datas lookup sits outside the try, so a missing key throws
        /// KeyNotFoundException straight to the caller without a dialog. Failures inside the try go
        /// through ExceptionPop, which rethrows, so the return is reached only on success.
        /// </summary>
        public static List<SubHeroEquipment> GetHeroEquipList()
        {
            var mainEquipList = ConvertToList<HeroEquipment>(_Datas["HeroEquipment"]);

            List<SubHeroEquipment> subEquips = new List<SubHeroEquipment>();

            try
            {
                mainEquipList.ForEach(obj =>
                {
                    var equip = new SubHeroEquipment();
                    equip.SetBase(obj);
                    subEquips.Add(equip);
                });
                // Headers are attached only after all wrappers exist. If AddEquipItemHeader fails,
                // its own catch calls ExceptionPop, the rethrown exception lands in the catch
                // below, and ExceptionPop runs again. Two error dialogs are therefore requested,
                // one for each function name.
                AddEquipItemHeader(subEquips);
            }
            catch (Exception ex)
            {
                ExceptionPop(ex, "GetHeroEquipList");
            }

            return subEquips;
        }

        #endregion

        /// <summary>
        /// Casts each item to T in order. The first failure stops the loop and is swallowed, so the
        /// caller gets the items cast before it: converting [A, A, B] to List&lt;A&gt; returns the
        /// two A items. A null list also ends in an empty result, because the foreach throws inside
        /// the try. A null item passes for a reference-type T but fails for a value-type T.
        /// </summary>
        public static List<T> ConvertToList<T>(List<object> arr)
        {

            var listObj = new List<T>();
            try
            {
                foreach (object item in arr)
                {
                    listObj.Add((T)item);
                }
            }
            catch (Exception)
            {
            }
            return listObj;
        }
        /// <summary>
        /// Casts the same way as the list overload, but the _Datas lookup is inside the try, so a
        /// missing key quietly gives an empty list instead of KeyNotFoundException.
        /// </summary>
        public static List<T> ConvertToList<T>(string key)
        {
            List<T> listParsingItem = new List<T>();
            try
            {
                foreach (object item in _Datas[key])
                {
                    listParsingItem.Add((T)item);
                }
            }
            catch (Exception)
            {
            }
            return listParsingItem;
        }

        /// <summary>
        /// Returns the first item cast to T, or default(T) (null for classes) when the list is
        /// empty or the first item is not a T; later items are ignored. A null list is not caught,
        /// because arr.Count throws NullReferenceException before the try.
        /// </summary>
        public static T ConvertToObject<T>(List<object> arr)
        {
            if (arr.Count == 0) return default(T);
            try
            {
                return (T)arr[0];
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        /// <summary>
        /// Collects every castable item under the key but returns only the first. Errors inside the
        /// loop are swallowed, yet the final index sits outside the try. An unknown key, an empty
        /// list or a first item that is not a T therefore leaves the list empty, and
        /// listParsingItem[0] throws ArgumentOutOfRangeException. The list-taking overload returns
        /// default(T) in those cases instead.
        /// </summary>
        public static T ConvertToObject<T>(string key)
        {
            List<T> listParsingItem = new List<T>();
            try
            {
                foreach (object item in _Datas[key])
                {
                    listParsingItem.Add((T)item);
                }
            }
            catch (Exception)
            {
            }
            return listParsingItem[0];
        }
        public static List<HeroSkill> GetHeroSkillList()
        {
            return ConvertToList<HeroSkill>(_Datas["HeroSkill"]);
        }

        #region memberHeroInfo
        /// <summary>
        /// Follows the wrapping pattern of GetHeroEquipList without the header step: each
        /// MemberHeroInfo goes to SetBase on a new SubMemberHeroInfo. A missing key throws before
        /// the try, and errors while wrapping go through ExceptionPop and are rethrown.
        /// </summary>
        public static List<SubMemberHeroInfo> GetMemberHeroInfoList()
        {
            var memberHeroList = ConvertToList<MemberHeroInfo>(_Datas["MemberHeroInfo"]);

            List<SubMemberHeroInfo> subMembers = new List<SubMemberHeroInfo>();

            try
            {
                memberHeroList.ForEach(obj =>
                {
                    var member = new SubMemberHeroInfo();
                    member.SetBase(obj);
                    subMembers.Add(member);
                });
            }
            catch (Exception ex)
            {
                ExceptionPop(ex, "GetMemberHeroInfoList");
            }
 

            //def을 따로 조회하지 말고 바로 adapted collection 만들어서 클라이언트에게 준다
            return subMembers;
        }

        /// <summary>
        /// Wraps only the first MemberHeroInfo row. With no rows, ConvertToObject returns null and
        /// that null is still handed to SetBase, so the result then depends on how SetBase treats
        /// null.
        /// </summary>
        public static SubMemberHeroInfo GetMemberHeroInfo()
        {
            var memberHero = ConvertToObject<MemberHeroInfo>(_Datas["MemberHeroInfo"]);
            var refDeffinedHero = new SubMemberHeroInfo();
            refDeffinedHero.SetBase(memberHero);
            return refDeffinedHero;
        }
        #endregion


        /// <summary>
        /// parse itemInfo to Dictionary
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, SubItemInfo> GetItemDic()
        {
            // Builds a map from item_index to a SubItemInfo copy of each ItemInfo row, then fills
            // each entry's header. Here the _Datas lookup is inside the try, so a missing ItemInfo
            // key also reaches ExceptionPop. Two rows with the same item_index make Dictionary.Add
            // throw ArgumentException, which likewise ends in ExceptionPop and a rethrow.
            Dictionary<int, SubItemInfo> itemDic = new Dictionary<int, SubItemInfo>();
            try
            {

                List<ItemInfo> parsedItems = ConvertToList<ItemInfo>(_Datas["ItemInfo"]);


                if (parsedItems != null)
                {
                    parsedItems.ForEach(obj =>
                    {
                        var newItem = new SubItemInfo();
                        newItem.CloneBase(obj);
                        itemDic.Add(obj.item_index, newItem);
                    });
                    // Runs only once the whole map is built. A failure in it is reported by
                    // AddItemHeader's own ExceptionPop call and, because that call rethrows, by
                    // the catch below as well.
                    AddItemHeader(itemDic);
                }
            }
            catch (Exception ex)
            {
                ExceptionPop(ex, "GetItemDic");
            }

            return itemDic;
        }

        /// <summary>
        /// PacketModel.ItemInfo 정의된 아이템 가운데에서, ItemHeader가 있는 모든 아이템 조사해서 _itemHeader 멤버에 삽입
        /// </summary>
        /// <param name="itemDic"></param>
        public static void AddItemHeader(Dictionary<int, SubItemInfo> itemDic)
        {
            // Sets _itemHeader on every entry from the per-item overload, using the entry's
            // item_index and item_count. Entries without a header get whatever that lookup
            // returns, null included. Changing a field of each value during enumeration does not
            // modify the dictionary itself, so the enumeration stays valid.
            try
            {
                foreach (var item in itemDic)
                {

                    item.Value._itemHeader = AddItemHeader(item.Value.item_index, item.Value.item_count);
                }
            }
            catch (Exception ex)
            {
                ExceptionPop(ex, "AddItemHeader");
            }
        }

        /// <summary>
        /// 아이템 헤드 삽입시 index별로 해줄 연산 추가처리
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="itemCount"></param>
        /// <returns></returns>
        public static DataForm.ItemHeader AddItemHeader(int itemIndex, int itemCount)
        {
            // Looks up the header for the index and sets its held count only while that count is
            // still 0. A header at 0 with itemCount 5 becomes 5, a header already at 3 stays at 3
            // whatever itemCount is, and an itemCount of 0 leaves it at 0. A null header is
            // returned as is.
            DataForm.ItemHeader Item = DataForm.ItemHeader.GetItemHeader(itemIndex);

            if (Item != null && Item._HaveCount == 0)
            {
                Item._HaveCount = itemCount;
            }

            return Item;
        }

        private static void AddEquipItemHeader(List<SubHeroEquipment> equips)
        {
            // Sets each equipment wrapper's _itemHeader from its item_index. Unlike the item path,
            // no count is applied. Errors go to ExceptionPop, which rethrows them to
            // GetHeroEquipList.
            try
            {
                for (int i = 0; i < equips.Count; ++i)
                {
                    equips[i]._itemHeader = DataForm.ItemHeader.GetItemHeader(equips[i].item_index);
                }
            }
            catch (Exception ex)
            {
                ExceptionPop(ex, "AddEquipItemHeader");
            }
        }
        public static List<DropItem> GetDropItemList()
        {
            // GetDailyDungeonDropItemList reads this same DropItem entry and returns the same kind
            // of list.
            return ConvertToList<DropItem>(_Datas["DropItem"]);
        }
        public static StageDropInfo GetDropInfo()
        {
            return ConvertToObject<StageDropInfo>(_Datas["StageDropInfo"]);
        }

        public static T GetObject<T>(string className)
        {
            // Generic form of the single-row getters for any key. It throws KeyNotFoundException
            // for an unknown className and returns default(T) when that entry is empty.
            return ConvertToObject<T>(_Datas[className]);
        }

        #region PVP 정보
        public static List<PvpInfoList> GetPVPList()
        {
            var info_List = ConvertToList<PvpInfoList>(_Datas["PvpInfoList"]);

            return info_List;
        }

        public static List<LeagueSeasonTimeInfo> GetLeagueSeasonTimeInfoList()
        {
            // HaveData turns a present but empty entry into a fresh empty list here. It does not
            // guard against a missing key, which makes HaveData itself throw.
            if (!HaveData("LeagueSeasonTimeInfo"))
            {
                return new List<LeagueSeasonTimeInfo>();
            }

            var info_List = ConvertToList<LeagueSeasonTimeInfo>(_Datas["LeagueSeasonTimeInfo"]);

            return info_List;
        }

        public static PvpLeagueUserReceiveCheck GetPvpLeagueUserReceiveCheck()
        {
            // With no rows for this model, a new object with season_reward_check set to 1 is
            // returned instead of null, so callers always get an object. That 1 is set here, not
            // read from the response.
            if (!HaveData("PvpLeagueUserReceiveCheck"))
            {
                var info = new PvpLeagueUserReceiveCheck();
                info.season_reward_check = 1;
                return info;
            }

            var infolist = ConvertToObject<PvpLeagueUserReceiveCheck>(_Datas["PvpLeagueUserReceiveCheck"]);
            return infolist;
        }
        public static List<TopRanking> GetTopRankList()
        {
            return ConvertToList<TopRanking>(_Datas["TopRanking"]);
        }
        public static TopRanking GetTopRank()
        {
            // GetTopRankList and this method read the same TopRanking entry; this one returns only
            // the first row.
            return ConvertToObject<TopRanking>(_Datas["TopRanking"]);
        }
        public static List<FriendPvpList> GetPVPInvitePlayerList()
        {
            return ConvertToList<FriendPvpList>(_Datas["FriendPvpList"]);
        }
        public static DeathMatchPvpUserInfo GetDeathMatchPvpUserInfo()
        {
            return ConvertToObject<DeathMatchPvpUserInfo>(_Datas["DeathMatchPvpUserInfo"]);
        }
        public static TagMatchPvpUserInfo GetTagMatchPvpUserInfo()
        {
            return ConvertToObject<TagMatchPvpUserInfo>(_Datas["TagMatchPvpUserInfo"]);
        }
        public static PvpLeagueUserInfo GetPvpLeagueUserInfo()
        {
            // Returns a new empty PvpLeagueUserInfo rather than null when the entry has no rows.
            if (!HaveData("PvpLeagueUserInfo"))
            {
                return new PvpLeagueUserInfo();
            }
            return ConvertToObject<PvpLeagueUserInfo>(_Datas["PvpLeagueUserInfo"]);
        }
        public static List<PvpLeagueBeforeSeasonTopRank> GetPvpLeagueBeforeSeasonTopRank()
        {
            // PvpLeagueBeforeSeasonTopRank near the end of the class returns this same entry.
            return ConvertToList<PvpLeagueBeforeSeasonTopRank>(_Datas["PvpLeagueBeforeSeasonTopRank"]);
        }
        #endregion

        #region StageClear
        public static List<StageClearInfo> GetStageClearInfoList()
        {
            // The stage, dungeon and most later list getters share one contract: a missing key
            // throws KeyNotFoundException, an empty entry gives an empty list, and rows of another
            // type are dropped from the first mismatch onward.
            return ConvertToList<StageClearInfo>(_Datas["StageClearInfo"]);
        }
        public static List<StageReward> GetStageRewardList()
        {
            return ConvertToList<StageReward>(_Datas["StageReward"]);
        }
        public static List<MemberScenario> GetScenarioClearList()
        {
            return ConvertToList<MemberScenario>(_Datas["MemberScenario"]);
        }

        #endregion

        #region DailyDungeon

        public static DailyDungeonDayOfWeek GetDailyDungeonDayOfWeek()
        {
            return ConvertToObject<DailyDungeonDayOfWeek>(_Datas["DailyDungeonDayOfWeek"]);
        }
        public static List<DailyDungeonInfo> GetDailyDungeonInfoList()
        {
            return ConvertToList<DailyDungeonInfo>(_Datas["DailyDungeonInfo"]);
        }
        public static List<AdvanceTowerList> GetDailyDungeonTowerOfMarchInfoList()
        {
            // The key read here is AdvanceTowerList, which does not match the method name, so
            // searches by key will not find this method under its name.
            return ConvertToList<AdvanceTowerList>(_Datas["AdvanceTowerList"]);
        }

        public static List<AdvanceTowerAllClearList> GetDailyDungeonAllClearList()
        {
            return ConvertToList<AdvanceTowerAllClearList>(_Datas["AdvanceTowerAllClearList"]);
        }
        public static List<HeroDungeonClearList> GetHeroDungeonClearList()
        {
            return ConvertToList<HeroDungeonClearList>(_Datas["HeroDungeonClearList"]);
        }
        public static List<StageClearIdxList> GetStageClearIdxList()
        {
            return ConvertToList<StageClearIdxList>(_Datas["StageClearIdxList"]);
        }
        public static List<DropItem> GetDailyDungeonDropItemList()
        {
            return ConvertToList<DropItem>(_Datas["DropItem"]);
        }
        public static List<SaveGold> GetDailyDungeonSaveGoldList()
        {
            return ConvertToList<SaveGold>(_Datas["SaveGold"]);
        }

        #endregion

        #region Exception! popup

        /// <summary>
        /// Confirm callback shared by every error dialog. It is created on the first ExceptionPop
        /// and reused afterwards, and it ignores the bool it receives and calls
        /// BLUtils.ExitProgrgram.
        /// </summary>
        static Action<bool> ParsingErrorpopupCallback;
        /// <summary>
        /// Reports a parse failure and then rethrows the same exception object, so callers never
        /// continue past a failed parse. The dialog text joins a fixed prefix, the function name
        /// and the exception's full ToString output, which includes its stack trace.
        /// </summary>
        public static void ExceptionPop(Exception ex, string functionName)
        {
            string message = "Parse Error: " + functionName + " : " + ex.ToString();
            string exceptionMessage = message;
            if (ParsingErrorpopupCallback == null)
            {
                ParsingErrorpopupCallback = (result) =>
                   {
                       BLUtils.ExitProgrgram();
                   };
            }
            BLUtils.CreateDialoguePopErrorConfirm(exceptionMessage, ParsingErrorpopupCallback);

            // throw ex rethrows the caught object, so the stack trace seen further up starts here
            // rather than at the original failure. The dialog text built above still holds the
            // original trace.
            throw ex;
        }

        #endregion

        public static List<ServerList> GetServerList()
        {
            return ConvertToList<ServerList>(_Datas["ServerList"]);
        }
        public static List<CharacterInfo> GetCharacterInfo()
        {
            // Returns an empty list when there are no CharacterInfo rows, so callers can iterate
            // without a null check.
            if (!HaveData("CharacterInfo"))
            {
                var infoList = new List<CharacterInfo>();
                return infoList;
            }

            return ConvertToList<CharacterInfo>(_Datas["CharacterInfo"]);
        }

        public static AccountInfo GetAccountInfo()
        {
            // Returns a new empty AccountInfo when there are no rows; otherwise it returns the
            // first castable row. If the first row is not an AccountInfo, ConvertToList returns an
            // empty list and Infos[0] throws ArgumentOutOfRangeException.
            if (!HaveData("AccountInfo"))
            {
                var info = new AccountInfo();
                return info;
            }

            var Infos = ConvertToList<AccountInfo>(_Datas["AccountInfo"]);

            return Infos[0];
        }

        public static ServerDownMessage GetServerDownMessage()
        {
            return ConvertToObject<ServerDownMessage>(_Datas["ServerDownMessage"]);
        }

        public static AccountGuestInfo GetAccountGuestInfo()
        {
            // Follows the first-row-or-new-object pattern of GetAccountInfo, with the same
            // exception when the first row does not cast.
            if (!HaveData("AccountGuestInfo"))
            {
                var info = new AccountGuestInfo();
                return info;
            }

            var Infos = ConvertToList<AccountGuestInfo>(_Datas["AccountGuestInfo"]);

            return Infos[0];
        }

        public static AccountCsdInfo GetCheckConsolidationInfo()
        {
            // The method name and the key differ: this reads the AccountCsdInfo entry, using the
            // same first-row-or-new-object pattern.
            if (!HaveData("AccountCsdInfo"))
            {
                var info = new AccountCsdInfo();
                return info;
            }

            var Infos = ConvertToList<AccountCsdInfo>(_Datas["AccountCsdInfo"]);

            return Infos[0];
        }
        public static AuthConsolidationPublisherId GetAccountConsolidationInfo()
        {
            if (!HaveData("AuthConsolidationPublisherId"))
            {
                var info = new AuthConsolidationPublisherId();
                return info;
            }
            var Infos = ConvertToList<AuthConsolidationPublisherId>(_Datas["AuthConsolidationPublisherId"]);

            return Infos[0];
        }

        public static ServerConfig GetServerConfig()
        {
            return ConvertToObject<ServerConfig>(_Datas["ServerConfig"]);
        }

        public static ResetAccountInfo GetResetAccountInfo()
        {
            return ConvertToObject<ResetAccountInfo>(_Datas["ResetAccountInfo"]);
        }

        #region Rune
        //룬장착부분
        public static List<RunePage> GetRunePage()
        {

            return ConvertToList<RunePage>(_Datas["RunePage"]);

        }
        //룬 스톤
        public static List<RuneMastery> GetRuneMastery()
        {
            return ConvertToList<RuneMastery>(_Datas["RuneMastery"]);
        }
        //룬 합성 전 아이템
        public static List<RuneFusionBeforeItem> GetBeforItemInfo()
        {
            return ConvertToList<RuneFusionBeforeItem>(_Datas["RuneFusionBeforeItem"]);
        }
        //룬 합성  결과
        public static List<RuneFusionNewItem> GetNewItemInfo()
        {
            return ConvertToList<RuneFusionNewItem>(_Datas["RuneFusionNewItem"]);
        }

        /// <summary>
        /// Keys the rune shop rows by Item_Idx. Nothing here catches errors, so a repeated Item_Idx
        /// makes Dictionary.Add throw ArgumentException to the caller, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, ShopRuneList> GetShopRuneList()
        {
            Dictionary<int, ShopRuneList> data = new Dictionary<int, ShopRuneList>();
            List<ShopRuneList> shopList = ConvertToList<ShopRuneList>(_Datas["ShopRuneList"]);
            foreach (var item in shopList)
            {
                data.Add(item.Item_Idx, item);
            }
            return data;
        }
        #endregion

        #region Survival
        public static List<SurvivalHero> GetSurvivalHeroInfo()
        {
            return ConvertToList<SurvivalHero>(_Datas["SurvivalHero"]);

        }

        public static List<SurvivalEnemyList> GetSurvivalEnemyInfo()
        {
            return ConvertToList<SurvivalEnemyList>(_Datas["SurvivalEnemyList"]);

        }

        public static PacketModel.SurvivalInfo GetSurvivalInfo()
        {
            return ConvertToObject<PacketModel.SurvivalInfo>(_Datas["SurvivalInfo"]);

        }

        public static SurvivalStageInfo GetSurvivalStageInfo()
        {
            return ConvertToObject<SurvivalStageInfo>(_Datas["SurvivalStageInfo"]);

        }

        public static List<SurvivalAreaReward> GetSurvivalAreaRewardInfo()
        {
            return ConvertToList<SurvivalAreaReward>(_Datas["SurvivalAreaReward"]);

        }

        public static List<SurvivalDamageRewardList> GetSurvivalDamageRewardList()
        {
            return ConvertToList<SurvivalDamageRewardList>(_Datas["SurvivalDamageRewardList"]);

        }

        public static SurvivalDemageEnemyLoseCount GetSurvivalDemageEnemyLoseCount()
        {
            return ConvertToObject<SurvivalDemageEnemyLoseCount>(_Datas["SurvivalDemageEnemyLoseCount"]);

        }
        #endregion

        #region Survival
        public static List<SurvivalPassLog> GetSurvivalPassLog()
        {
            return ConvertToList<SurvivalPassLog>(_Datas["SurvivalPassLog"]);

        }
        #endregion

        #region Quest
        public static List<QuestList> GetQuestList()
        {
            return ConvertToList<QuestList>(_Datas["QuestList"]);
        }

        public static List<QuestCompleteList> GetQuestCompleteList()
        {
            return ConvertToList<QuestCompleteList>(_Datas["QuestCompleteList"]);
        }

        public static List<QuestPointInfo> GetQuestPointInfo()
        {
            return ConvertToList<QuestPointInfo>(_Datas["QuestPointInfo"]);
        }
        #endregion

        #region Mail
        public static List<MailList> GetMailList()
        {
            return ConvertToList<MailList>(_Datas["MailList"]);
        }
        public static List<MailItemList> GetMailItemList()
        {
            return ConvertToList<MailItemList>(_Datas["MailItemList"]);
        }
        #endregion

        #region AsyncBestPvP
        public static List<AsyncBestPvpChallengeList> GetChallengeList()
        {
            return ConvertToList<AsyncBestPvpChallengeList>(_Datas["AsyncBestPvpChallengeList"]);
        }

        public static List<AsyncBestPvpChallengeHeroList> GetChallengeListHeroList()
        {
            return ConvertToList<AsyncBestPvpChallengeHeroList>(_Datas["AsyncBestPvpChallengeHeroList"]);
        }
        public static List<AsyncBestPvpPlayerInfo> GetBestPvPPlayerInfoList()
        {
            return ConvertToList<AsyncBestPvpPlayerInfo>(_Datas["AsyncBestPvpPlayerInfo"]);
        }
        public static AsyncBestPvpBestRankChangeGem GetBestPvpBestRankChangeGem()
        {
            return ConvertToObject<AsyncBestPvpBestRankChangeGem>(_Datas["AsyncBestPvpBestRankChangeGem"]);
        }
        public static List<AsyncBestPvpMatchList> GetBestPvPRoundList()
        {
            return ConvertToList<AsyncBestPvpMatchList>(_Datas["AsyncBestPvpMatchList"]);
        }
        public static List<AsyncBestPvpTopList> GetRankingList()
        {
            return ConvertToList<AsyncBestPvpTopList>(_Datas["AsyncBestPvpTopList"]);
        }
        public static List<AsyncBestPvpTopHeroList> GetRankingHeroList()
        {
            return ConvertToList<AsyncBestPvpTopHeroList>(_Datas["AsyncBestPvpTopHeroList"]);
        }

        public static List<AsyncBestPvpInfo> GetPVPArenaMyInfos()
        {
            return ConvertToList<AsyncBestPvpInfo>(_Datas["AsyncBestPvpInfo"]);
        }
        #endregion

        public static NewMailCount GetNewMailCount()
        {
            return ConvertToObject<NewMailCount>(_Datas["NewMailCount"]);
        }

        public static RankingInfos GetRankingInfos()
        {
            return ConvertToObject<RankingInfos>(_Datas["RankingInfos"]);
        }
        public static List<TutorialClearList> GetTutorialClearList()
        {
            return ConvertToList<TutorialClearList>(_Datas["TutorialClearList"]);
        }

        public static List<ChatNotification> GetChatNotification()
        {
            return ConvertToList<ChatNotification>(_Datas["ChatNotification"]);
        }
        public static List<ChatList> GetChatList()
        {
            return ConvertToList<ChatList>(_Datas["ChatList"]);
        }

        public static List<MemberShopList> GetShopList()
        {
            return ConvertToList<MemberShopList>(_Datas["MemberShopList"]);
        }

        public static List<MemberPackageShopList> GetJewelShopList()
        {
            return ConvertToList<MemberPackageShopList>(_Datas["MemberPackageShopList"]);
        }

        public static List<PackageShopList> GetPackageShopList()
        {
            return ConvertToList<PackageShopList>(_Datas["PackageShopList"]);
        }

        public static List<ShopAddSellCountList> GetShopAddSellCountList()
        {
            return ConvertToList<ShopAddSellCountList>(_Datas["ShopAddSellCountList"]);
        }

        public static List<ChargeShopList> GetChargeShopList()
        {
            return ConvertToList<ChargeShopList>(_Datas["ChargeShopList"]);
        }
        public static List<ChargeShopMonthlyList> GetChargeShopMonthlyList()
        {
            return ConvertToList<ChargeShopMonthlyList>(_Datas["ChargeShopMonthlyList"]);
        }
        public static List<ChargeFirstCashList> GetChargeFirstCashList()
        {
            return ConvertToList<ChargeFirstCashList>(_Datas["ChargeFirstCashList"]);
        }
        public static List<EventChargeBMList> GetEventChargeBMList()
        {
            return ConvertToList<EventChargeBMList>(_Datas["EventChargeBMList"]);
        }
        public static List<EventChargeBMBuyInfo> GetEventChargeBMBuyInfo()
        {
            return ConvertToList<EventChargeBMBuyInfo>(_Datas["EventChargeBMBuyInfo"]);
        }
        public static List<PacketModel.MemberGuildShopList> GetGuildShopInfo()
        {
            List<PacketModel.MemberGuildShopList> list = ConvertToList<PacketModel.MemberGuildShopList>(_Datas["MemberGuildShopList"]);
            // Sorts the list in place by ascending open_guild_level. List.Sort is not stable, so
            // rows with equal levels may come back in any order relative to each other.
            list.Sort((PacketModel.MemberGuildShopList xobj, PacketModel.MemberGuildShopList yobj) => xobj.open_guild_level.CompareTo(yobj.open_guild_level));

            return list;
        }

        public static MmeberShopRefreshCount GetShopRefreshCount()
        {
            // Keys in _Datas are the class names exactly as listed for the namespace, so this
            // string has to match the type name MmeberShopRefreshCount character for character.
            return ConvertToObject<MmeberShopRefreshCount>(_Datas["MmeberShopRefreshCount"]);
        }
        public static List<HeroBookBuffList> GetHeroBookBuffList()
        {

            return ConvertToList<HeroBookBuffList>(_Datas["HeroBookBuffList"]);
        }
        public static List<VipRewardInfo> GetVipRewardInfo()
        {
            return ConvertToList<VipRewardInfo>(_Datas["VipRewardInfo"]);
        }
        public static List<NoticeList> GetNoticeListInfo()
        {
            return ConvertToList<NoticeList>(_Datas["NoticeList"]);
        }
        public static VipInfo GetVipInfo()
        {
            return ConvertToObject<VipInfo>(_Datas["VipInfo"]);
        }

        public static MainLobbyNotice GetMainLobbyNotice()
        {
            var info = ConvertToObject<MainLobbyNotice>(_Datas["MainLobbyNotice"]);

            return info;
        }

        public static List<LobbyBannerInfo> GetMainLobbyBannerInfo()
        {
            return ConvertToList<LobbyBannerInfo>(_Datas["LobbyBannerInfo"]);
        }

        public static List<HeroDungeonVipCount> GetHeroDungeonVipCount()
        {
            return ConvertToList<HeroDungeonVipCount>(_Datas["HeroDungeonVipCount"]);
        }
        public static List<DropChargeGoldList> GetGoldChargeResult()
        {
            return ConvertToList<DropChargeGoldList>(_Datas["DropChargeGoldList"]);
        }

        public static AttendanceInfo GetAttendanceInfo()
        {
            return ConvertToObject<AttendanceInfo>(_Datas["AttendanceInfo"]);
        }

        public static List<GachaInfo> GetGachaInfo()
        {
            return ConvertToList<GachaInfo>(_Datas["GachaInfo"]);
        }
        public static List<GachaExposureHeroInfo> GachaExposureHeroInfo()
        {
            return ConvertToList<GachaExposureHeroInfo>(_Datas["GachaExposureHeroInfo"]);
        }
        public static List<GachaEventInfo> GetGachaEventInfo()

        {
            return ConvertToList<GachaEventInfo>(_Datas["GachaEventInfo"]);
        }

        public static List<GachaEventFile> GetGachaEventFile()
        {
            return ConvertToList<GachaEventFile>(_Datas["GachaEventFile"]);
        }

        public static List<GachaDropItem> GetGachaReward()
        {
            return ConvertToList<GachaDropItem>(_Datas["GachaDropItem"]);
        }
        /// <summary>
        /// Keys weapon skins by skin_idx, with the same uncaught duplicate-key and missing-key
        /// behaviour as GetShopRuneList.
        /// </summary>
        public static Dictionary<int, HeroWeaponSkinList> GetWeaponSkinList()
        {
            Dictionary<int, HeroWeaponSkinList> data = new Dictionary<int, HeroWeaponSkinList>();
            List<HeroWeaponSkinList> weaponSkinList = ConvertToList<HeroWeaponSkinList>(_Datas["HeroWeaponSkinList"]);
            foreach (var item in weaponSkinList)
            {
                data.Add(item.skin_idx, item);
            }
            return data;
        }

        public static ReceiptInfo GetReceiptInfo()
        {
            return ConvertToObject<ReceiptInfo>(_Datas["ReceiptInfo"]);
        }

        public static List<EventBaseInfo> GetEventBaseInfo()
        {
            return ConvertToList<EventBaseInfo>(_Datas["EventBaseInfo"]);
        }

        public static List<EventRewardList> GetEventRewardList()
        {
            return ConvertToList<EventRewardList>(_Datas["EventRewardList"]);
        }

        public static List<EventDoubleContentsInfo> GetEventDoubleContentsInfo()
        {
            return ConvertToList<EventDoubleContentsInfo>(_Datas["EventDoubleContentsInfo"]);
        }

        public static List<EventConnectTimeInfo> GetEventConnectTimeInfo()
        {
            return ConvertToList<EventConnectTimeInfo>(_Datas["EventConnectTimeInfo"]);
        }

        public static List<EventAccLoginInfo> GetEventAccLoginInfo()
        {
            return ConvertToList<EventAccLoginInfo>(_Datas["EventAccLoginInfo"]);
        }

        public static List<EventPowerRankList> GetEventPowerRankList()
        {
            return ConvertToList<EventPowerRankList>(_Datas["EventPowerRankList"]);
        }

        public static List<EventPowerRankRewardInfo> GetEventPowerRankRewardInfo()
        {
            return ConvertToList<EventPowerRankRewardInfo>(_Datas["EventPowerRankRewardInfo"]);
        }
        public static EventPriceInfo GetEventPriceInfo()
        {
            return ConvertToObject<EventPriceInfo>(_Datas["EventPriceInfo"]);
        }
        public static EventFestivalInfo GetEventFestivalInfo()
        {
            return ConvertToObject<EventFestivalInfo>(_Datas["EventFestivalInfo"]);
        }

        public static List<EventFestivalData> GetEventFestivalData()
        {
            return ConvertToList<EventFestivalData>(_Datas["EventFestivalData"]);
        }

        public static List<EventLuckyInfo> GetEventLuckyInfo()
        {
            return ConvertToList<EventLuckyInfo>(_Datas["EventLuckyInfo"]);
        }

        public static List<EventLuckyData> GetEventLuckyData()
        {
            return ConvertToList<EventLuckyData>(_Datas["EventLuckyData"]);
        }

        public static EventSpendMyRankData GetEventSpendMyRankData()
        {
            return ConvertToObject<EventSpendMyRankData>(_Datas["EventSpendMyRankData"]);
        }

        public static List<EventSpendRankList> GetEventSpendRankList()
        {
            return ConvertToList<EventSpendRankList>(_Datas["EventSpendRankList"]);
        }

        public static List<EventSpendRankRewardInfo> GetEventSpendRankRewardInfo()
        {
            return ConvertToList<EventSpendRankRewardInfo>(_Datas["EventSpendRankRewardInfo"]);
        }

        public static List<EventShopInfo> GetEventShopInfo()
        {
            return ConvertToList<EventShopInfo>(_Datas["EventShopInfo"]);
        }

        public static List<EventShopListInfo> GetEventShopListInfo()
        {
            return ConvertToList<EventShopListInfo>(_Datas["EventShopListInfo"]);
        }

        public static List<EventShopData> GetEventShopData()
        {
            return ConvertToList<EventShopData>(_Datas["EventShopData"]);
        }
        public static List<EventSimpleMissionInfo> GetEventSimpleMissionInfo()
        {
            return ConvertToList<EventSimpleMissionInfo>(_Datas["EventSimpleMissionInfo"]);
        }

        public static List<EventSimpleMissionRewardInfo> GetEventSimpleMissionRewardInfo()
        {
            return ConvertToList<EventSimpleMissionRewardInfo>(_Datas["EventSimpleMissionRewardInfo"]);
        }

        public static List<EventSimpleMissionData> GetEventSimpleMissionData()
        {
            return ConvertToList<EventSimpleMissionData>(_Datas["EventSimpleMissionData"]);
        }
        public static List<EventSimpleDailyMissionList> GetEventSimpleDailyMissionList()
        {
            return ConvertToList<EventSimpleDailyMissionList>(_Datas["EventSimpleDailyMissionList"]);
        }
        public static List<EventSimpleDailyMissionData> GetEventSimpleDailyMissionData()
        {
            return ConvertToList<EventSimpleDailyMissionData>(_Datas["EventSimpleDailyMissionData"]);
        }
        public static List<CouponRewardItemList> GetCouponRewardItemList()
        {
            return ConvertToList<CouponRewardItemList>(_Datas["CouponRewardItemList"]);
        }
        public static List<HeroEquipJewelList> GetHeroEquipJewelList()
        {
            return ConvertToList<HeroEquipJewelList>(_Datas["HeroEquipJewelList"]);
        }
        public static List<HeroWeaponSkinBuffList> GetHeroWeaponSkinBuffList()
        {
            return ConvertToList<HeroWeaponSkinBuffList>(_Datas["HeroWeaponSkinBuffList"]);
        }

        public static FriendNotice GetFriendNotice()
        {
            return ConvertToObject<FriendNotice>(_Datas["FriendNotice"]);
        }

        //새로 던전 스테이징 패킷
        public static UnderDungeonInfo GetUnderDungeonInfo()
        {
            var dungeonInfo = ConvertToObject<UnderDungeonInfo>(_Datas["UnderDungeonInfo"]);

            return dungeonInfo;
        }

        public static UnderDungeonSearchInfo GetUnderDungeonSearchInfo()
        {
            return ConvertToObject<UnderDungeonSearchInfo>(_Datas["UnderDungeonSearchInfo"]);
        }

        public static List<OpenBoxRewardItemList> GetOpenBoxRewardItemList()
        {
            var items = ConvertToList<OpenBoxRewardItemList>(_Datas["OpenBoxRewardItemList"]);
            return items;
        }
        public static List<PvpFreeHeroList> PvpFreeHeroList()
        {
            return ConvertToList<PvpFreeHeroList>(_Datas["PvpFreeHeroList"]);
        }
        public static List<PvpLeagueBeforeSeasonTopRank> PvpLeagueBeforeSeasonTopRank()
        {
            // Returns the same entry as GetPvpLeagueBeforeSeasonTopRank.
            return ConvertToList<PvpLeagueBeforeSeasonTopRank>(_Datas["PvpLeagueBeforeSeasonTopRank"]);
        }
        public static PvpFreeHeroBuyItemList PvpFreeHeroBuyItemList()
        {
            return ConvertToObject<PvpFreeHeroBuyItemList>(_Datas["PvpFreeHeroBuyItemList"]);
        }

        public static MonthlySubscriptionInfo GetMonthlySubscriptionInfo()
        {
            return ConvertToObject<MonthlySubscriptionInfo>(_Datas["MonthlySubscriptionInfo"]);
        }

        public static XignCodeSeed GetSeedInfo()
        {
            return ConvertToObject<XignCodeSeed>(_Datas["XignCodeSeed"]);
        }

        #region 길드
        public static GuildInfoList GetGuildInfo()
        {
            return ConvertToObject<GuildInfoList>(_Datas["GuildInfoList"]);
        }
        public static List<GuildMemberInfoList> GuildMemberInfoList()
        {
            return ConvertToList<GuildMemberInfoList>(_Datas["GuildMemberInfoList"]);
        }
        public static List<GuildMemberInfoListForLobby> GuildMemberInfoForLobbyList()
        {
            return ConvertToList<GuildMemberInfoListForLobby>(_Datas["GuildMemberInfoListForLobby"]);
        }
        public static GuildBanquetCheck GuildBanquetCheck()
        {
            return ConvertToObject<GuildBanquetCheck>(_Datas["GuildBanquetCheck"]);
        }
        public static GuildBanquetNoti GuildBanquetNoti()
        {
            return ConvertToObject<GuildBanquetNoti>(_Datas["GuildBanquetNoti"]);
        }
        public static GuildPositionBonusNoti GuildPositionBonusNoti()
        {
            // The guild notification getters from here on return a new empty object when HaveData
            // finds no rows, so an absent notification never reaches the caller as null. A key
            // missing from _Datas still throws inside HaveData.
            if (!HaveData("GuildPositionBonusNoti"))
            {
                return new GuildPositionBonusNoti();
            }
            return ConvertToObject<GuildPositionBonusNoti>(_Datas["GuildPositionBonusNoti"]);
        }
        public static GuildJoinRequestNoti GuildJoinRequestNoti()
        {
            if (!HaveData("GuildJoinRequestNoti"))
            {
                return new GuildJoinRequestNoti();
            }
            return ConvertToObject<GuildJoinRequestNoti>(_Datas["GuildJoinRequestNoti"]);
        }
        public static GuildTempleNoti GuildTempleNoti()
        {
            if (!HaveData("GuildTempleNoti"))
            {
                return new GuildTempleNoti();
            }
            return ConvertToObject<GuildTempleNoti>(_Datas["GuildTempleNoti"]);
        }
        public static GuildDonationRewardNoti GuildDonationRewardNoti()
        {
            if (!HaveData("GuildDonationRewardNoti"))
            {
                return new GuildDonationRewardNoti();
            }
            return ConvertToObject<GuildDonationRewardNoti>(_Datas["GuildDonationRewardNoti"]);
        }
        public static GuildBonusScrambleNoti GuildBonusScrambleCheck()
        {
            // The key read is GuildBonusScrambleNoti, although the method name ends in Check.
            if (!HaveData("GuildBonusScrambleNoti"))
            {
                return new GuildBonusScrambleNoti();
            }
            return ConvertToObject<GuildBonusScrambleNoti>(_Datas["GuildBonusScrambleNoti"]);
        }

        public static GuildBonusNoti GuildBonusNoti()
        {
            if (!HaveData("GuildBonusNoti"))
            {
                return new GuildBonusNoti();
            }
            return ConvertToObject<GuildBonusNoti>(_Datas["GuildBonusNoti"]);
        }

        public static GuildPositionBonusCheck GuildPositionBonusCheck()
        {
            // Unlike the notification getters above, this one has no HaveData guard and returns
            // null when there are no rows.
            return ConvertToObject<GuildPositionBonusCheck>(_Datas["GuildPositionBonusCheck"]);
        }

        public static List<GuildRequestList> GuildRequestList()
        {
            return ConvertToList<GuildRequestList>(_Datas["GuildRequestList"]);
        }

        public static List<GuildInviteListForGuild> GuildInviteListForGuild()
        {
            return ConvertToList<GuildInviteListForGuild>(_Datas["GuildInviteListForGuild"]);
        }
        public static List<GuildDiaryList> GuildDiaryList()
        {
            return ConvertToList<GuildDiaryList>(_Datas["GuildDiaryList"]);
        }

        public static GuildRecommandList GetGuildSearchList()
        {
            // Returns only the first row of the GuildRecommandList entry, whereas
            // GuildRecommandList below returns all of them.
            return ConvertToObject<GuildRecommandList>(_Datas["GuildRecommandList"]);
        }
        public static List<GuildRecommandList> GuildRecommandList()
        {
            return ConvertToList<GuildRecommandList>(_Datas["GuildRecommandList"]);
        }
        public static List<GuildInviteListForUser> GuildInviteListForUser()
        {
            return ConvertToList<GuildInviteListForUser>(_Datas["GuildInviteListForUser"]);
        }

        public static List<GuildInviteRecommendList> GuildInviteRecommendList()
        {
            return ConvertToList<GuildInviteRecommendList>(_Datas["GuildInviteRecommendList"]);
        }

        public static List<MemberGuildBuff> MemberGuildBuff()
        {
            return ConvertToList<MemberGuildBuff>(_Datas["MemberGuildBuff"]);
        }
        public static List<GuildMemberDonationCheck> GuildMemberDonationCheck()
        {
            return ConvertToList<GuildMemberDonationCheck>(_Datas["GuildMemberDonationCheck"]);
        }

        public static GuildMemberContributionReport GuildMemberContributionReport()
        {
            return ConvertToObject<GuildMemberContributionReport>(_Datas["GuildMemberContributionReport"]);
        }
        public static List<GuildWeeklyContributionRank> GuildWeeklyContributionRank()
        {
            return ConvertToList<GuildWeeklyContributionRank>(_Datas["GuildWeeklyContributionRank"]);
        }
        public static List<GuildTotalContributionRank> GuildTotalContributionRank()
        {
            return ConvertToList<GuildTotalContributionRank>(_Datas["GuildTotalContributionRank"]);
        }
        public static GuildTodayContributionReport GuildTodayContributionReport()
        {
            return ConvertToObject<GuildTodayContributionReport>(_Datas["GuildTodayContributionReport"]);
        }
        public static GuildLevelContribution GuildLevelContribution()
        {
            return ConvertToObject<GuildLevelContribution>(_Datas["GuildLevelContribution"]);
        }

        public static List<GuildMemberDonationCountReward> GuildMemberDonationCountReward()
        {
            return ConvertToList<GuildMemberDonationCountReward>(_Datas["GuildMemberDonationCountReward"]);
        }

        public static List<GuildBossList> GuildBossList()
        {
            return ConvertToList<GuildBossList>(_Datas["GuildBossList"]);
        }
        public static GuildBossDateInfo GuildBossDateInfo()
        {
            return ConvertToObject<GuildBossDateInfo>(_Datas["GuildBossDateInfo"]);
        }
        public static GuildBossUserInfo GuildBossUserInfo()
        {
            return ConvertToObject<GuildBossUserInfo>(_Datas["GuildBossUserInfo"]);
        }
        public static GuildBossAwakeningAppear GuildBossAwakeningAppear()
        {
            return ConvertToObject<GuildBossAwakeningAppear>(_Datas["GuildBossAwakeningAppear"]);
        }
        public static GuildBossFinishInfo GuildBossFinishInfo()
        {
            return ConvertToObject<GuildBossFinishInfo>(_Datas["GuildBossFinishInfo"]);
        }

        /// <summary>
        /// 길드 보스 데미지 랭킹 리스트
        /// </summary>
        /// <returns></returns>
        public static List<GuildBossDamageRank> GuildBossDamageRank()
        {
            return ConvertToList<GuildBossDamageRank>(_Datas["GuildBossDamageRank"]);
        }
        /// <summary>
        /// 보스 2 용 각성 보스 
        /// </summary>
        /// <returns></returns>
        public static List<GuildAwakeningBossDamageRank> GuildAwakeningBossDamageRank()
        {
            return ConvertToList<GuildAwakeningBossDamageRank>(_Datas["GuildAwakeningBossDamageRank"]);
        }
        public static GuildBossWeeklyRecommendHeroInfo GuildBossWeeklyRecommendHeroInfo()
        {
            return ConvertToObject<GuildBossWeeklyRecommendHeroInfo>(_Datas["GuildBossWeeklyRecommendHeroInfo"]);
        }
        public static List<GuildBossClearRewardUserInfo> GuildBossClearRewardUserInfo()
        {
            return ConvertToList<GuildBossClearRewardUserInfo>(_Datas["GuildBossClearRewardUserInfo"]);
        }
        public static List<GuildBonusPaymentInfo> GuildBonusPaymentInfo()
        {
            return ConvertToList<GuildBonusPaymentInfo>(_Datas["GuildBonusPaymentInfo"]);
        }
        public static List<GuildBonusScrambleList> GuildBonusScrambleList()
        {
            return ConvertToList<GuildBonusScrambleList>(_Datas["GuildBonusScrambleList"]);
        }
        public static GuildBonusUserScrambleCount GuildBonusUserScrambleCount()
        {
            return ConvertToObject<GuildBonusUserScrambleCount>(_Datas["GuildBonusUserScrambleCount"]);
        }
        public static GuildBonusUserScrambleGetInfo GuildBonusUserScrambleGetInfo()
        {
            return ConvertToObject<GuildBonusUserScrambleGetInfo>(_Datas["GuildBonusUserScrambleGetInfo"]);
        }
        public static List<GuildBonusScrambleList> GuildBonusScrambleGet()
        {
            // Reads the same GuildBonusScrambleList entry as GuildBonusScrambleList above.
            return ConvertToList<GuildBonusScrambleList>(_Datas["GuildBonusScrambleList"]);
        }
        public static List<GuildScrambleGetRank> GuildBonusScrambleRank()
        {
            return ConvertToList<GuildScrambleGetRank>(_Datas["GuildScrambleGetRank"]);
        }
        public static List<GuildBonusPaymentInfo> GuildBonusPaymentBuy()
        {
            // Reads the same GuildBonusPaymentInfo entry as GuildBonusPaymentInfo above.
            return ConvertToList<GuildBonusPaymentInfo>(_Datas["GuildBonusPaymentInfo"]);
        }

        public static List<GuildBonusOpenInfo> GuildBonusOpenInfo()
        {
            return ConvertToList<GuildBonusOpenInfo>(_Datas["GuildBonusOpenInfo"]);
        }
        public static GuildBonusJackpotOpenInfo GuildBonusJackpotOpenInfo()
        {
            return ConvertToObject<GuildBonusJackpotOpenInfo>(_Datas["GuildBonusJackpotOpenInfo"]);
        }

        public static List<GuildBonusGetRank> GuildBonusRank()
        {
            return ConvertToList<GuildBonusGetRank>(_Datas["GuildBonusGetRank"]);
        }

        public static GuildBonusGetNow GuildBonusGet()
        {
            return ConvertToObject<GuildBonusGetNow>(_Datas["GuildBonusGetNow"]);
        }

        public static GuildBonusGetNow GuildBonusJackpotGet()
        {
            // Reads the same GuildBonusGetNow entry and returns the same first row as
            // GuildBonusGet.
            return ConvertToObject<GuildBonusGetNow>(_Datas["GuildBonusGetNow"]);
        }

        public static GuildArenaInfo GuildArenaInfo()
        {
            return ConvertToObject<GuildArenaInfo>(_Datas["GuildArenaInfo"]);
        }

        public static List<GuildArenaHero> GuildArenaHeroList()
        {
            return ConvertToList<GuildArenaHero>(_Datas["GuildArenaHero"]);
        }
        public static List<GuildArenaEnemyHero> GuildArenaEnemyHero()
        {
            return ConvertToList<GuildArenaEnemyHero>(_Datas["GuildArenaEnemyHero"]);
        }
        public static GuildInfoEnemyList GuildInfoEnemyList()
        {
            return ConvertToObject<GuildInfoEnemyList>(_Datas["GuildInfoEnemyList"]);
        }
        public static GuildArenaMeAndEnemyNowRank GuildArenaMeAndEnemyNowRank()
        {
            return ConvertToObject<GuildArenaMeAndEnemyNowRank>(_Datas["GuildArenaMeAndEnemyNowRank"]);
        }

        public static GuildArenaEnemyMemberInfo GuildArenaEnemyMemberInfo()
        {
            return ConvertToObject<GuildArenaEnemyMemberInfo>(_Datas["GuildArenaEnemyMemberInfo"]);
        }
        public static List<GuildArenaGuildRankTop> GuildArenaGuildRankTop()
        {
            return ConvertToList<GuildArenaGuildRankTop>(_Datas["GuildArenaGuildRankTop"]);
        }
        public static GuildArenaMyGuildRank GuildArenaMyGuildRank()
        {
            return ConvertToObject<GuildArenaMyGuildRank>(_Datas["GuildArenaMyGuildRank"]);
        }
        public static List<GuildArenaMemberRankTop> GuildArenaMemberRankTop()
        {
            return ConvertToList<GuildArenaMemberRankTop>(_Datas["GuildArenaMemberRankTop"]);
        }
        public static GuildArenaMyRank GuildArenaMyRank()
        {
            return ConvertToObject<GuildArenaMyRank>(_Datas["GuildArenaMyRank"]);
        }
        public static GuildArenaFinishGsp GuildArenaFinishGsp()
        {
            return ConvertToObject<GuildArenaFinishGsp>(_Datas["GuildArenaFinishGsp"]);
        }
        public static List<GuildArenaFinishRewardItem> GuildArenaFinishRewardItem()
        {
            return ConvertToList<GuildArenaFinishRewardItem>(_Datas["GuildArenaFinishRewardItem"]);
        }

        public static GuildInfoListForMainLobby GuildInfoListForMainLobby()
        {
            return ConvertToObject<GuildInfoListForMainLobby>(_Datas["GuildInfoListForMainLobby"]);
        }
        public static GuildNotice GuildNotice()
        {
            return ConvertToObject<GuildNotice>(_Datas["GuildNotice"]);
        }

        #endregion
        public static bool HaveData(string dataModelName)
        {
            // Reports whether the named entry has at least one row. The indexer throws
            // KeyNotFoundException for a name not in _Datas, so this only tells an empty or null
            // list from a non-empty one. After SetupData, every parsed class name is present with
            // a non-null list.
            return (_Datas[dataModelName] != null && _Datas[dataModelName].Count > 0);
        }


        #endregion


    }
}
