/*
 * Network error row that stores its message per language and picks one by the current language
 * index.
 */
namespace DataForm
{
	public class NetWorkError : Model.Network_Error
	{
		public string _errorMessage;
		public string[] _langData;

		public void SetupLangMessage(Model.Network_Error model)
		{
			_langData = new string[10];
			_langData[0] = model.Kor;
			_langData[1] = model.Eng;
			_langData[2] = model.Chn_gan;
			_langData[3] = model.Chn_bun;
			_langData[4] = model.Jpn;
			_langData[5] = model.Ind;
		}

		public void SetLocalizeString()
		{
			// SetupLangMessage must run first, because _langData is null until then.
			_errorMessage = _langData[LangManager.GetLanguageTypeIdx()];
		}
	}
}
