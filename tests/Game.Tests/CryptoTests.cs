using System.IO;
using Xunit;

public class CryptoTests
{
	[Fact]
	public void TableFileNameIsTheCipherOfItsNameWithoutPathCharactersAndTheLoaderFindsTheFileUnderIt()
	{
		string file = TableTests.WriteTable("Guild_Rules", new Model.Guild_RulesList());

		// The AES cipher of "Guild_Rules.bin" under the key setting, in Base64 whose "/" (two, under the shipped key)
		// became "(i1)"; a "/" left in would have named a folder.
		Assert.Equal("Guild_Rules.bin", BLCrypto.DecryptAES(Path.GetFileName(file).Replace("(i1)", "/"), BLUtils.GetBLBaseCryptKey()).TrimEnd('\0'));
		Assert.True(ZeroFormatterLoader<Model.Guild_Rules, Model.Guild_RulesList>.IsExistFile("Guild_Rules"));
		File.Delete(file);
	}
}
