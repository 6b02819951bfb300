/*
 * PvP domination scene built on MobaScene: it initializes with the domination type and MOBA BGM,
 * requests tower info after start and loads its team effect assets.
 */
using UnityEngine;

namespace PVP
{
	public class DominationScene : MobaScene
	{
		protected override void OnAwake()
		{
			Init(eStage_Type.PVP_Domination, eSoundID.Bgm_PVP_Moba);
		}

		protected override void OnStartAction()
		{
			base.OnStartAction();

			NetWorker.Instance.CN_TowerInfoRequest();
		}

		protected override void LoadCommonProb()
		{
			base.LoadCommonProb();

			EffectManager.Instance.LoadAssetsAll("pvp_team_domination");
		}				
	}
}
