using UnityEngine;

/// <summary>
/// Patch 씬. 서버 설정(GameInit)을 받아 앱 업데이트를 확인하고, 스트리밍 에셋 복사 → 에셋번들 패치 → 테이블 버전 확인과 메모리 로드를
/// 차례로 마친 뒤 Title 씬으로 간다. 패치 단계들은 씬에 놓인 컴포넌트(인스펙터 연결).
/// </summary>
public class PatchManager : MonoBehaviour
{
	public StreamingAssetCopyManager	_streamingAssetCopyManager;
	public AssetBundlePathcher			_assetBundlePathcher;
	public DBDataPatcher				_dbDataPatcher;

	void Start()
	{
		// OnGameInit 이 ServerConfig 를 설정한 뒤에 불린다.
		Network.ServerControl._AuthServer.GameInit(result =>
		{
			// 강제 업데이트는 패치를 멈추고 마켓으로 보낸 뒤 종료, 선택 업데이트는 물어본 뒤 패치를 이어간다.
			PublisherManager publisher = Singleton<PublisherManager>._Instance;
			if (publisher.NeedAppForceUpdate())
				BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Dialogue_NewVersion_Update"), DataString.GetUIString("Dialogue_Title_Update"), isYes =>
				{
					Application.OpenURL(publisher.GetAppUpdateURL());
					BLUtils.ExitProgrgram();
				});
			else if (publisher.NeedAppUpdate())
				BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Dialogue_NewVersion_Update"), DataString.GetUIString("Dialogue_Title_Update"), DataString.GetUIString("Dialogue_No"), isYes =>
				{
					if (isYes) Application.OpenURL(publisher.GetAppUpdateURL());
					StartPatch();
				});
			else
				StartPatch();
		});
	}

	void StartPatch()
	{
		Debug.Log("Patch: ServerConfig set; streaming-asset copy, then asset-bundle patch");
		_streamingAssetCopyManager.SetupNextLoader(_assetBundlePathcher);
		_streamingAssetCopyManager.StartPatch(() =>
		{
			Debug.Log("Patch: assets ready; table version check and memory load");
			_dbDataPatcher.CheckGameDataVersion(state =>
			{
				Debug.Log("Patch: tables loaded; Title");
				SceneLoader.LoadScene(eBLSceneName.Title);
			});
		});
	}
}
