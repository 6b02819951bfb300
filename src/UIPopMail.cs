/*
 * Mail popup: Setup loads all mails, shows the unclaimed count against the table maximum, fills
 * the grid sorted by expiry and hooks each row's reward button. Claiming one mail or all of them
 * goes through the server. On success, UpdateUI reloads and rebuilds the same way, re-registering
 * the row callbacks after each rebuild. The static _current points to this popup from Setup until
 * Exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataTable;
using Model;
using Network;
using PacketModel;
using UnityEngine;
using UIDataModel;
using EventSystem;
using ZeroFormatter;


public class UIPopMail : UIBaseModel
{
    public static UIPopMail _current;

    //UI Object
    public GameObject _blankMail;                 // 메일 없을때 _blankMail
    public UIBaseGrid _mailGrid;                  // 메일 리스트(Grid)
    public UILabel _mailTip;                      // 메일 Tip
    public UILabel _mailReceive;                  // 메일 수령 Label
    public UILabel _mailCount;                   

    public UILabel _mailGetAll;

    List<MailList> _mailList;

    public override void Exit()
    {
        base.Exit();
        _current = null;
    }

    private void SetInfoLabel()
    {
        _mailTip.text = DataString.GetUIString("Mail_Tip");
        _mailReceive.text = DataString.GetUIString("Mail_List");
    }

    public void Setup()
    {
        _current = this;
        SetInfoLabel();
        SetData();
        SetMailCount();
        InitGrid();
        // CreateGrid has to run before RegisterBtnCallBack, which only reaches rows that already
        // exist.
        CreateGrid();
        RegisterBtnCallBack();
        SetBlank();

        // The NPC voice plays only if at least one mail is still unclaimed.
        if (MailCount() > 0)
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_Lobby_01, 1f);

    }

    private void SetMailCount()
    {
        // Example: with 5 mails, 2 of them already claimed, the label shows 3, a slash, then the
        // table maximum cast from float to int.
        _mailCount.text = string.Format("{0}/{1}",
            MailCount(), (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Max_Mail_Count));
       
    }

    private void SetData()
    {
        _mailList = QueryData._MailInfo.GetAllMailList();
    }

    public void InitGrid()
    {
        _mailGrid._onClickActionGameObject += OnClickMail;
    }

    void SetBlank()
    {
        BLUtils.SetGameObjectActive(_blankMail, _mailList.Count == 0);
    }

    public void RegisterBtnCallBack()
    {
        List<UIGridBaseItem> items = _mailGrid.GetAllItemObject();
        foreach (UIMailListObject listObj in items)
        {
            listObj.RegBtnCallBack(BtnCallBack);
        }
    }

    void BtnCallBack(UIMailListObject item)
    {
        long mailNo = item.GetMailInfo().mail_no;
        int type = item.GetMailInfo().mail_type;

        ServerControl._RealServer.GetMailReward(mailNo, (result) =>
        {
            // The mail is marked as claimed locally before the rebuild, so MailCount leaves it
            // out.
            QueryData._MailInfo.AddAlreadyGetRewardMail(mailNo);

            UpdateUI();

            // Message-type mails stop after the refresh and get no reward popup.
            if (MailTypeIsMsg(type))
                return;

            List<MailItemList> list = item.GetItemList();
            var rewarUi = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, delegate ()
            {
            }, UIPopup.ePopLayer.Layer_1);
            rewarUi._RewardModel.SetRewardComment(DataString.GetUIString("Mail_Get"), string.Empty, string.Empty);

            var itemList1 = new List<int>();
            var itemList2 = new List<int>();
            // Item indexes and counts go into two parallel arrays, matched by position.
            for (int i = 0; i < list.Count; i++)
            {
                itemList1.Add(list[i].item_index);
                itemList2.Add(list[i].item_count);
            }

            UIManager._Instance.UpdateTopMenu();

            rewarUi._RewardModel.SetItem(itemList1.ToArray(), itemList2.ToArray());
            rewarUi._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
        });
    }

    private bool MailTypeIsMsg(int typeIdx)
    {
        return (typeIdx == (int)eMailType.Mail_PVP_Team ||
                typeIdx == (int)eMailType.Mail_PVP_Death ||
                typeIdx == (int)eMailType.Mail_PVP_Tag);
    }

    void UpdateUI()
    {
        SetData();
        SetMailCount();
        CreateGrid();
        RegisterBtnCallBack();
        SetBlank();
    }

    public void Btn_ClickGetAll()
    {
        // This checks the list size rather than the unclaimed count, so a list whose mails are all
        // claimed still sends the request.
        if (_mailList.Count < 1)
        {
            CreatePopNotice.NoHaveMail();
            return;
        }

        ServerControl._RealServer.GetMailRewardAll(
        (result) =>
        {
            UpdateUI();
            UIManager._Instance.UpdateTopMenu();
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Mail_AllGet"));
        }
        );
    }

    public void CreateGrid()
    {
        ArrayList dataList = new ArrayList();

        // Sorted in place, with the earliest expiry first.
        _mailList.Sort((x, y) =>
        {
            int cp = 0;
            cp = x.expire_date1.CompareTo(y.expire_date1);
            return cp;
        });

        _mailList.ForEach(obj =>
        {
            dataList.Add(obj);

        });

        _mailGrid.SetData(dataList);
    }

    public void OnClickMail(GameObject ob)
    {
    }

    public int MailCount()
    {
        int count = 0;
        _mailList.ForEach(obj =>
        {
            // Counts only the mails not recorded as claimed.
            if (QueryData._MailInfo.AlreadyGetRewardCheck(obj.mail_no) == false)
            {
                count++;
            }
        });

        return count;
    }
}
