/// <summary>
/// SubMemberHeroInfo copies a hero packet's fields onto itself and adds promotion, gained
/// experience and level-up fields, which SetBase leaves unchanged.
/// </summary>
public class SubMemberHeroInfo : PacketModel.MemberHeroInfo
{
	public void SetBase(PacketModel.MemberHeroInfo info)
	{
		this.hero_no = info.hero_no;
		this.hero_exp = info.hero_exp;
		this.hero_seq = info.hero_seq;
		this.hero_star = info.hero_star;
		this.hero_level = info.hero_level;
		this.hero_exp = info.hero_exp;
		this.hero_grade = info.hero_grade;
		this.hero_soul_water = info.hero_soul_water;
	}

	public ePromotion _weaponPromotion;

	public int _gainExp;

	public bool _isLevelUp;
}
