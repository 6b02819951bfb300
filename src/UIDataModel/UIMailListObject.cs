/*
 * Fills one row of the mail list from a MailList record and passes on presses of its reward
 * button. SetData stores the record and looks up the mail type's table row and the attached items.
 * It then fills the title, remaining time, sender, reward icons, buttons, description and type
 * icon. Each of these setters reads the stored record and type row, so SetData must run before any
 * of them. PVP team, death and tag mails are handled as plain messages and get the OK button
 * rather than the get-reward button. A click reaches the callback given to RegBtnCallBack only
 * while the mail has not expired.
 */
using Model;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;
using Network;

namespace UIDataModel
{
    public class UIMailListObject : UIGridBaseItem
    {
        public UILabel _mailSendName;
        public UILabel _mailTitle;
        public UILabel _mailDesc;
        public UISprite _mailTypeIcon;
        public UILabel _mailRemainTime;
        public GameObject _mailRewardGetBtn;
        public GameObject _mailRewardOkBtn;
        public UIItemObject[] _rewardItems;

        List<MailItemList> _itemList = new List<MailItemList>();
        MailList _mailList;
        Mail_Type_Info _info;

        System.Action<UIMailListObject> _OnBtnClickCallBack;

        /// <summary>
        /// Entry point used by the grid: the data object is cast to MailList, and the mail number
        /// returned by SetData becomes this item's return value.
        /// </summary>
        override public long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as MailList);
        }

        public long SetData(MailList data)
        {
            this._mailList = data;

            // Nearly every setter below reads _info, so this lookup has to come first.
            _info = GameData.GetTable<DataTable.Mail_Type_Info>().FindMailType(_mailList.mail_type);
            // Items are looked up by mail number, and GetItemList later hands out this same list
            // for the reward popup.
            _itemList = QueryData._MailInfo.FindItemList(_mailList.mail_no);

            SetTitle();
            SetRemainTime(data.expire_date1);
            SetSendName(_info.Mail_Type_SendName_String_Key);
            SetItem();
            SetBtn();
            SetDesc();

            SetTypeIcon(_info.Mail_Type_Icon_Res);

            return data.mail_no;
        }

        public void RegBtnCallBack(Action<UIMailListObject> callBack)
        {
            _OnBtnClickCallBack = callBack;
        }

        private void SetSendName(string str)
        {
            BLUtils.SetLabelText(_mailSendName, DataString.GetUIString(str));
        }

        void SetBtn()
        {
            // Both buttons are driven by the same test, so exactly one is active: message-type
            // mails show only the OK button, and all others show only the get-reward button.
            _mailRewardGetBtn.SetActive(MailTypeIsMsg((eMailType)_mailList.mail_type) == false);
            _mailRewardOkBtn.SetActive(MailTypeIsMsg((eMailType)_mailList.mail_type) == true);
        }

        void SetItem()
        {
            // Every slot is hidden first, so slots filled by an earlier SetData call do not stay
            // visible.
            for (int i = 0; i < _rewardItems.Length; i++)
            {
                _rewardItems[i].gameObject.SetActive(false);
            }

            // Item i fills slot i, and slots beyond the item count stay hidden.
            for (int i = 0; i < _itemList.Count; i++)
            {
                _rewardItems[i].gameObject.SetActive(true);
                _rewardItems[i].SetCommonStyle(_itemList[i].item_index, _itemList[i].item_count);
                _rewardItems[i].SetUseToolTip();
            }
        }

        void SetBtnActive()
        {
        }

        public void SetTypeIcon(string spriteName)
        {
            _mailTypeIcon.spriteName = spriteName;
        }

        public void SetTitle()
        {
            string titleText;
            eMailType typeIdx = (eMailType)_mailList.mail_type;

            switch (typeIdx)
            {
                // GM-written gifts carry their own title in the record, while every other type
                // uses the title key from the type row.
                case eMailType.Mail_GM_Gift_Write:
                    titleText = _mailList.title;
                    break;
                default:
                    titleText = DataString.GetUIString(_info.Mail_Type_Title_String_Key);
                    break;
            }

            _mailTitle.text = titleText;
        }

        private bool MailTypeIsMsg(eMailType typeIdx)
        {
            return (typeIdx == eMailType.Mail_PVP_Team ||
                    typeIdx == eMailType.Mail_PVP_Death ||
                    typeIdx == eMailType.Mail_PVP_Tag);
        }


        public void SetDesc()
        {
            string descText;
            eMailType typeIdx = (eMailType)_mailList.mail_type;

            // Every branch builds its text from the type row's string key, except GM-written
            // gifts, which show the record's msg as is.
            switch (typeIdx)
            {
                case eMailType.Mail_PVP_Team:
                case eMailType.Mail_PVP_Death:
                case eMailType.Mail_PVP_Tag:
                    {
                        descText = DataString.GetUIString(_info.Mail_Type_String_Key);
                    }
                    break;
                case eMailType.Mail_PVP_Reward_Team:
                case eMailType.Mail_PVP_Reward_Death:
                case eMailType.Mail_PVP_Reward_Tag:
                    {
                        descText = DataString.GetUIString(_info.Mail_Type_String_Key);
                        break;
                    }
                case eMailType.Mail_PVP_Reward_ArenaExpert:
                    {
                        descText = DataString.GetUIString(_info.Mail_Type_String_Key);
                        break;
                    }
                case eMailType.Mail_League_Season_Reward_Top:
                    {
                        // For top-rank season rewards, the record's msg text is passed paired with
                        // the "<>value<>" token.
                        var values = new string[] { "<>value<>", _mailList.msg };
                        descText = DataString.GetUIString(_info.Mail_Type_String_Key, values);
                        break;
                    }
                case eMailType.Mail_League_Season_Reward_Tier:
                    {
                        // For tier season rewards, msg holds a number. It is parsed to an int and
                        // used to fetch the promotion row, and that row's tier name string is
                        // passed with the token instead.
                        Pvp_League_Promotion pvpLeaguePromotion = GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(Convert.ToInt32(_mailList.msg));
                        var values = new string[] { "<>value<>", DataString.GetUIString(pvpLeaguePromotion.League_Tier_String) };
                        descText = DataString.GetUIString(_info.Mail_Type_String_Key, values);
                        break;
                    }
                case eMailType.Mail_GM_Gift_Write:
                {
                    descText = _mailList.msg;
                    break;
                }
                case eMailType.Mail_Daily_Reaward:
                {
                    descText = DataString.GetUIString(_info.Mail_Type_String_Key);
                    break;
                }
                default:
                    {
                        // Any type not listed above passes the sender's nickname with the
                        // "<>value1<>" token.
                        var values = new string[] { "<>value1<>", _mailList.send_user_nickname };
                        descText = DataString.GetUIString(_info.Mail_Type_String_Key, values);
                        break;
                    }

            }

            _mailDesc.text = descText;
        }

        public void SetRemainTime(int expireTime)
        {
            // remain is the expiry time minus the current time, in ticks, and a negative value
            // means the mail has expired.
            long remain = CalRemainTimeTicks(expireTime);

            string remainTime;
            if (remain >= 0)
            {
                // Example: with 1 day 5 hours left, the span has Days = 1, so the day label shows
                // 1. A remain of exactly 0 also takes this branch and shows 0 minutes.
                TimeSpan span = new TimeSpan(remain);
                remainTime = SetTimeLabel(span);
            }
            else
            {
                remainTime = DataString.GetUIString("ui_available_day_termination");
            }

            _mailRemainTime.text = remainTime;
        }

        /// <summary>
        /// Only the largest nonzero unit is shown, truncated: 1 day 23 hours reads as 1 day, 2
        /// hours 50 minutes reads as 2 hours, and 45 minutes reads as 45 minutes.
        /// </summary>
        private string SetTimeLabel(TimeSpan span)
        {
            string strTimeRemain;

            //일단위
            if (span.Days > 0)
            {
                strTimeRemain = DataString.GetUIString("Mail_Left_Day",
                    "<>value1<>", span.Days.ToString());

                return strTimeRemain;
            }

            //시간단위
            if (span.Hours > 0)
            {
                strTimeRemain = DataString.GetUIString("Mail_Left_Hour",
                    "<>value1<>", span.Hours.ToString());

                return strTimeRemain;
            }

            //분단위
            strTimeRemain = DataString.GetUIString("Mail_Left_Minute",
                "<>value1<>", span.Minutes.ToString());

            return strTimeRemain;
        }

        private long CalRemainTimeTicks(int expireTime)
        {
            // BLUtils turns the expiry stamp into a DateTime, which is compared tick for tick with
            // DateTime.Now; one second is 10,000,000 ticks.
            DateTime dataBaseValue = BLUtils.UnixTimeStampToLocalDateTimeForDB(expireTime);
            long result = dataBaseValue.Ticks;

            DateTime currentTime = DateTime.Now;
            long tmpTick = currentTime.Ticks;

            return result - tmpTick;
        }

        public void Btn_Click_RewardItem()
        {
            // Expiry is checked again at click time because the list can stay open past the
            // remaining time shown when the row was filled.
            long remain = CalRemainTimeTicks(_mailList.expire_date1);

            if (remain < 0)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_available_day_termination"));
                return;
            }

            // If no callback is registered, a click does nothing after the expiry check.
            if (_OnBtnClickCallBack != null)
            {
                _OnBtnClickCallBack(this);
            }
        }

        public MailList GetMailInfo()
        {
            return _mailList;
        }

        public List<MailItemList> GetItemList()
        {
            return _itemList;
        }

    }
}
