/*
 * On singleton init, indexes by GameObject name every asset that ResourceManager returns for the
 * keyword "ui_atlas". SetAtlasLangReference points the shared language reference atlas at the
 * atlas for the current language.
 */
using UnityEngine;
using DataTable;
using System.Collections.Generic;

public class AtlasManager : Singleton<AtlasManager>{

	private Dictionary<string, UIAtlas> _table = new Dictionary<string, UIAtlas>();
	
	public UIAtlas GetAtlas(string name)
	{
		UIAtlas atlas;
		if( !_table.TryGetValue(  name, out atlas  ) ){
			return null;
		}
		return atlas;
	}

	protected override void Init()
	{
		Load();
	}
	
	private void Load()
	{
		foreach(UnityEngine.Object s in ResourceManager.LoadAssetsByKeyword("ui_atlas"))
		{
			var go = s as GameObject;
			// Add throws on duplicate atlas names, and a loaded object that is not a GameObject
			// makes go null.
			_table.Add(go.name, go.GetComponent<UIAtlas>() );
		}
	}

	/// <summary>
	/// 언어 텍스쳐 세팅
	/// </summary>
	public void SetAtlasLangReference()
	{
		eLangType langType = ( eLangType ) LangManager.GetLanguageTypeIdx();

		GameObject prefab =  Resources.Load("Lang/Lang_Reference") as GameObject;
		UIAtlas targetAtlas = prefab.GetComponent<UIAtlas>();
		
		string atlasName   = GetLangAtlasName(langType);
		string lowerCase   = atlasName.ToLower();
		// The lookup uses a lowercased name, so it matches only atlases whose GameObject name is
		// all lowercase; a miss sets replacement to null.
		UIAtlas targetRefernce = GetAtlas(lowerCase);
		
		targetAtlas.replacement = targetRefernce;
	}

	private string GetLangAtlasName(eLangType type)
	{
		string atlasName = string.Format( "ui_atlas_lang_{0}", type.ToString().ToLower() );
		// Both Chinese variants share one atlas instead of the name built from the language type.
		if( type == eLangType.Chn_bun || type == eLangType.Chn_gan ) atlasName = "ui_atlas_lang_cha";
		return atlasName;
	}
}
