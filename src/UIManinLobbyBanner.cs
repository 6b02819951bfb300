/*
 * Builds a paged banner carousel with one banner object and one page dot per lobby banner info.
 * Setup hides the area when there is nothing to show; otherwise it destroys earlier objects, sorts
 * by exposure_order and rebuilds from index 0. The left and right buttons and the center-on-child
 * callback each update _seq, then refresh the arrow buttons and the focus target. Focus is found
 * by matching each banner's _seq, which is its sorted index from Setup.
 */
using System;
using System.Collections.Generic;
using DataTable;
using PacketModel;
using QueryForm;
using UnityEngine;

public class UIManinLobbyBanner : MonoBehaviour
{
	public GameObject _mainOffset;
	public UIGrid _bannerGrid;
	public UITable _pageDotTable;
	public UITargetTo _targetFocus;
	public GameObject _pageDotPrefab;
	public GameObject _bannerPrefab;
	public UICenterOnChild _centerOnChild;
	public UIButtonToogle _left;
	public UIButtonToogle _right;

	/// <summary>
	/// This is the index of the focused banner, kept between 0 and the banner count minus 1.
	/// </summary>
	private int _seq;

	private List<LobbyBannerInfo> _bannerList;
	private List<UIMainLobbyBannerModel> _bannerObjectList;
	private List<UIMainLobbyBannerPageDotModel> _pageDotList;

	public void Setup(List<LobbyBannerInfo> bannerList) {
		// A null or empty list hides the area and returns before touching objects from an earlier
		// Setup.
		if(bannerList == null || bannerList.Count == 0)
		{
			_mainOffset.SetActive(false);
			return;
		}

		if(_bannerObjectList == null)
		{
			_bannerObjectList = new List<UIMainLobbyBannerModel>();
			_pageDotList = new List<UIMainLobbyBannerPageDotModel>();
		}
		else
		{
			// On a repeated Setup, the old banners and dots are destroyed before the new ones are
			// built.
			_bannerObjectList.ForEach(o =>
			{
				Destroy(o.gameObject);
			});
			_bannerObjectList.Clear();

			_pageDotList.ForEach(o =>
			{
				Destroy(o.gameObject);
			});
			_pageDotList.Clear();
		}

		_mainOffset.SetActive(true);
		_bannerList = bannerList;
		_seq = 0;

		// The sort changes the caller's list in place, and that same list is stored as
		// _bannerList.
		bannerList.Sort((x, y) =>
		{
			return x.exposure_order.CompareTo(y.exposure_order);
		});

		int seqIdx = 0;
		bannerList.ForEach(o =>
		{
			CreateBanner(o, seqIdx);
			CreatePageDot(seqIdx);
			seqIdx++;
		});

		SetBtn(_seq);
		_pageDotTable.Reposition();
		_bannerGrid.Reposition();
		SetFocusTarget(_seq);
		_centerOnChild.onCenter = OnCenterOnChild;
    }
	private void SetBtn(int seq)
	{
		// For example, with 3 banners, seq 0 gives left false and right true, and seq 2 gives the
		// reverse. A single banner gets false for both.
		_left.Setup(seq > 0 && _bannerList.Count > 1);
		_right.Setup(seq < _bannerList.Count - 1 && _bannerList.Count > 1);
	}

	private void CreateBanner(LobbyBannerInfo info, int seq)
	{
		var obj = BLUtils.CopyGameObjectWithParent(_bannerPrefab, _bannerGrid.gameObject);
		var banner = obj.GetComponent<UIMainLobbyBannerModel>();
		banner.Setup(info, seq);
		_bannerObjectList.Add(banner);
    }

	private void CreatePageDot(int seq)
	{
		var obj = BLUtils.CopyGameObjectWithParent(_pageDotPrefab, _pageDotTable.gameObject);
		var pageDot = obj.GetComponent<UIMainLobbyBannerPageDotModel>();
		// Only dot 0 starts marked, because _seq was reset to 0 before the dots were created.
		pageDot.Set(seq, seq == _seq);
		_pageDotList.Add(pageDot);
	}

	public void OnClickLeft()
	{
		// The index is clamped at 0 here, and OnClickRight clamps it at Count minus 1.
		_seq = _seq <= 0 ? _seq : _seq - 1;
		SetBtn(_seq);
		SetFocusTarget(_seq);		
	}

	public void OnClickRight()
	{
		_seq = _seq >= _bannerList.Count -1 ? _seq : _seq + 1;
		SetBtn(_seq);
		SetFocusTarget(_seq);
	}

	private void SetFocusTarget(int seq)
	{
		var obj = _bannerObjectList.Find(o => o._seq == seq);
		_targetFocus.targetObject = obj.gameObject;

		_pageDotList.ForEach(o => o.OnFocus(seq));
	}

	private void OnCenterOnChild(GameObject centerObject)
	{
		// When dragging centers a banner, _seq is synced from that banner's own index.
		var banner = centerObject.GetComponent<UIMainLobbyBannerModel>();
		_seq = banner._seq;
		SetBtn(_seq);
		SetFocusTarget(_seq);
	}
}
