namespace Swift.Infra
{
	/// <summary>
	/// Writes through the logger ILog.INSTANCE names; nothing is written while none is set.
	/// </summary>
	public static class Log
	{
		public static void Debug(string strData)
		{
			if (ILog.INSTANCE != null)
			{
				ILog.INSTANCE.Write(strData);
			}
		}
	}
}
