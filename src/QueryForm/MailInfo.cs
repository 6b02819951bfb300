/*
 * Keeps the client's mail state: the new-mail count, the mail list with its attached items, and
 * the mail numbers whose rewards were already taken. Each string-taking Set method first loads the
 * response into the shared Parser and only then reads from it, so SetupData must come before any
 * Parser getter. The read, reward and list handlers also refresh member info on
 * QueryData._HeroInfo, and the reward handlers pass the parsed items to it.
 */
using SimpleJSON;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace QueryForm
{
	public class MailInfo
	{
		private PacketModel.NewMailCount _mailCount;
		private List<PacketModel.MailList> _mailList = new List<PacketModel.MailList>();
		private List<PacketModel.MailItemList> _mailItemList = new List<PacketModel.MailItemList>();
		private List<long> _alreadyGerRewardMailList = new List<long>();

		public void SetMailCount(string data)
		{
			Parser.SetupData(data);
			_mailCount = Parser.GetNewMailCount();
		}

		public void SetMailList(string data)
		{
			Parser.SetupData(data);
            //메일 갯수 변화 체크 하기 위해 메일 리스트 조회하기 전 메모리 재화 업데이트 하도록 수정 (ex) 연금복권에서 10000루비짜리 뽑고 2번 나오면 메일로 받게 되는데 이때 메일 받지 못한 상태의 메모리 재화로 뜨게됨)
            QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			_mailList = Parser.GetMailList();
			_mailItemList = Parser.GetMailItemList();
		}

		public void SetMailRead(string data)
		{
			Parser.SetupData(data);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
		}

		public void SetMailReward(string data)
		{
			Parser.SetupData(data);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void SetMailGetAllReward(string data)
		{
			Parser.SetupData(data);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
			// Both lists are replaced wholesale from this response, not merged with the earlier
			// ones.
			_mailList = Parser.GetMailList();
			_mailItemList = Parser.GetMailItemList();
		}

		public int GetNewMailCount()
		{
			if (_mailCount != null)
			{
				return _mailCount.new_mail_count;
			}

			return 0;
		}

		public bool IsNoti()
		{
			// Mail alerts stay off below the mail content's open level. With an open level of 10,
			// a level 9 member gets false whatever the count.
			if (BLUtils.GetContentOpenLevel(eBattleModeType.Mail) > QueryData._HeroInfo._MemberInfo.level)
			{
				return false;
			}
			return GetNewMailCount() > 0;
		}

		public void SetMailCount(PacketModel.NewMailCount mailCountInfo)
		{
			_mailCount = mailCountInfo;
		}

		public void ResetNewMailCount()
		{
			if (_mailCount != null)
			{
				_mailCount.new_mail_count = 0;
			}
		}

		public List<PacketModel.MailList> GetAllMailList()
		{
			List<PacketModel.MailList> _tempList = new List<PacketModel.MailList>();
			_mailList.ForEach(obj =>
			{
				// The check goes through the QueryData._MailInfo instance, so mail is filtered
				// against that object's taken-reward list.
				if (!QueryData._MailInfo.AlreadyGetRewardCheck(obj.mail_no))
				{
					_tempList.Add(obj);
				}
			});
			return _tempList;
		}

		public void AddAlreadyGetRewardMail(long mail_no)
		{
			// Contains keeps each mail number at most once, and nothing in this class removes
			// entries.
			if (!_alreadyGerRewardMailList.Contains(mail_no))
			{
				_alreadyGerRewardMailList.Add(mail_no);
			}
		}

		public bool AlreadyGetRewardCheck(long mail_no)
		{
			return _alreadyGerRewardMailList.Contains(mail_no);
		}

		public List<PacketModel.MailItemList> FindItemList(long mail_no)
		{
			return _mailItemList.FindAll(obj => obj.mail_no == mail_no);
		}

		//보상 받지 않은 메일 중 가장 큰값
		public long FindHighMailNo()
		{
			// Starts at -1, which is returned when no mail has is_read 0. For unread 5 and 7 and
			// read 9, the result is 7.
			long high = -1;
			foreach (PacketModel.MailList o in _mailList)
			{
				if (o.is_read == 0 && o.mail_no >= high)
				{
					high = o.mail_no;
				}
			}

			return high;
		}
	}
}
