using UnityEngine;

/// <summary>
/// Patch 씬. 서버 설정(GameInit)을 받고, 스트리밍 에셋 복사 → 에셋번들 패치 → 테이블 버전 확인과 메모리 로드를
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
		});
	}
}
