/// <summary>
/// Death match lobby. It adds comma-formatted weekly win and loss counts to the base win-rate
/// display. StartGame sends a start request, and its callback looks up the map info for this
/// lobby's type index and stores the map index and mode in UIBattleInfoPvp's static fields. The
/// callback then creates a PVPNetworkDeath, which opens the quick-matching popup for that mode. The
/// click and detail overrides only call the base.
/// </summary>
public class MatchLobbyDeath : MatchLobbyBase {

	public UILabel _weeklyWinCount;
	public UILabel _weeklyLoseCount;

	private PVPNetworkDeath _networker;

	protected override void SetupWeeklyScores(eBattleModeType mode, PvpUserInfo pvpUserInfo) {
		base.SetupWeeklyScores(mode, pvpUserInfo);
		BLUtils.SetLabelText(_weeklyWinCount, BLUtils.SetCommaString(pvpUserInfo.weekly_win));
		BLUtils.SetLabelText(_weeklyLoseCount, BLUtils.SetCommaString(pvpUserInfo.weekly_lose));
	}

	public override void StartGame() {
        Network.ServerControl._RealServer.PVPStart(530, resultStart => {
            Model.Pvp_MapInfo info = GameData.GetTable<DataTable.Pvp_MapInfo>().FindPVPMapInfo(_pvpTypeIndex);
            UIBattleInfoPvp._mapIndex = info.Map_Index;
            UIBattleInfoPvp._PvPModeIndex = (eBattleModeType)info.Pvp_Mod_Idx;
            CreateNetWorker(UIBattleInfoPvp._PvPModeIndex);
        });
    }

	private void CreateNetWorker(eBattleModeType eBattleMode) {
		_networker = new PVPNetworkDeath();
		_networker.Setup(() => { }, true);
		_networker.CreateQuickMatchingPop(eBattleMode);
	}

	protected override void OnClickGrid(UnityEngine.GameObject go) {
		base.OnClickGrid(go);
	}

	protected override void ShowDetail(MatchLobbyObject target) {
		base.ShowDetail(target);
	}
}
