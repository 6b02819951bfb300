/// <summary>
/// Grid row that accepts member info but ignores it; SetData just returns the unchanged unique key.
/// </summary>
public class GuildMgtMemberControlModel : UIDataModel.UIGridBaseItem
{
	public long _uniqueKey
	{
		get;
		set;
	}

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		return this.SetData(data as PacketModel.GuildMemberInfoList);
	}

	private long SetData(PacketModel.GuildMemberInfoList info)
	{
		return this._uniqueKey;
	}
}
