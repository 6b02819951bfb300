using Xunit;

public class CryptoTests
{
	const string Key = "0123456789abcdef0123456789abcdef";

	[Fact]
	public void TableFileNameIsStableAndHoldsNoPathCharacters()
	{
		string name = BLCrypto.EncryptAESFileName("Hero_Base_Stats", Key);
		Assert.Equal(name, BLCrypto.EncryptAESFileName("Hero_Base_Stats", Key));
		Assert.DoesNotContain("/", name);
		Assert.Equal("Hero_Base_Stats", BLCrypto.DecryptAES(BLCrypto.EncryptAES("Hero_Base_Stats", Key), Key).TrimEnd('\0'));
	}
}
