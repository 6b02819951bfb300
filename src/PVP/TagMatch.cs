/*
 * Runs a tag match, in which the local user owns several heroes but only one is in play at a time.
 * Local IDs are collected with AddMyUID, and every player is created inactive into a pool.
 * InitFirstPlayer then brings in the current local hero and the enemy's first hero. GetNextPlayer
 * swaps a leaving hero for an incoming one, and SetPlayerIndex moves _MyUID to the active local
 * hero.
 */
using DataTable;
using DG.Tweening;
using Share.Standard.NGame.NLogic;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;
using Share.Standard.NGame.NLogic.NUser;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class TagMatch : Match
	{
		/// <summary>
		/// Position of the active local hero; IsLastPlayer is true only when it equals 2.
		/// </summary>
		private int _currentPlayerIndex;

		private const int MAX_INDEX = 2;

		private List<NetworkPlayer> _playerPool = new List<NetworkPlayer>();

		private List<ushort> _myUIDs = new List<ushort>();

		public ushort _EnemyFirstUID
		{
			get;
			set;
		}

		public TagMatch()
		{
		}

		public override void ClearMyID()
		{
			this._myUIDs.Clear();
		}

		public override void AddMyUID(ushort uID)
		{
			this._myUIDs.Add(uID);
		}

		public void SetPlayerIndex(ushort uID)
		{
			this.SetPlayerIndex(uID, this._currentPlayerIndex);
		}

		/// <summary>
		/// Ignored for IDs that are not local, so enemy swaps never move the index or _MyUID.
		/// </summary>
		public void SetPlayerIndex(ushort uID, int index)
		{
			if (this._myUIDs.Contains(uID))
			{
				this._currentPlayerIndex = index;
				this._MyUID = uID;
			}
		}

		public bool IsLastPlayer()
		{
			return 2 == this._currentPlayerIndex;
		}

		public override bool IsMine(ushort uID)
		{
			return this._myUIDs.Contains(uID);
		}

		public override void CreatePlayers(Func<DataTypes.UnitStatus, bool, byte, Unit> func)
		{
			this.CreatePlayers(func, (NetworkPlayer unit) => {
				unit.gameObject.SetActive(false);
				this._playerPool.Add(unit);
			});
		}

		/// <summary>
		/// Needs _MyUID, _EnemyFirstUID and the pool to be ready, because both heroes are taken
		/// from the pool.
		/// </summary>
		public Unit InitFirstPlayer()
		{
			NetworkPlayer networkPlayer = this.FindPlayerFormPool(this._MyUID);
			NetworkPlayer networkPlayer1 = this.FindPlayerFormPool(this._EnemyFirstUID);
			this.AddPlayer(networkPlayer);
			this.AddPlayer(networkPlayer1);
			return networkPlayer._Unit;
		}

		/// <summary>
		/// The outgoing hero comes from the registry and is hidden and unregistered. The incoming
		/// hero comes from the pool and is registered and activated.
		/// </summary>
		public NetworkPlayer GetNextPlayer(ushort nextUID, ushort currentUID)
		{
			NetworkPlayer networkPlayer = this.FindPlayerFormPool(nextUID);
			NetworkPlayer networkPlayer1 = this.Find(currentUID) as NetworkPlayer;
			networkPlayer1.gameObject.SetActive(false);
			networkPlayer1._IsEntering = false;
			this.RemoveNetObject(currentUID);
			this.AddPlayer(networkPlayer);
			return networkPlayer;
		}

		private void AddPlayer(NetworkPlayer player)
		{
			this.AddNetObject(player);
			player._IsEntering = true;
			player.gameObject.SetActive(true);
		}

		private NetworkPlayer FindPlayerFormPool(ushort uID)
		{
			return this._playerPool.Find((NetworkPlayer unit) => unit._UID == uID);
		}
	}
}
