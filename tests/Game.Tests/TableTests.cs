using System.Collections.Generic;
using System.IO;
using Xunit;
using ZeroFormatter;

// GameData holds one table set for the whole process; these tests load and clear it in turn.
[Collection("GameData tables")]
public class TableTests
{
	public TableTests()
	{
		// Unity runs this before the first scene ([RuntimeInitializeOnLoadMethod]).
		ZeroFormatterInitializer.Register();
		Directory.CreateDirectory(BLUtils.GetGameDataSavePath());
	}

	// Writes the rows as the patch leaves a table's data file: the encrypted "<name>.bin" under the game-data folder.
	public static string WriteTable<T>(string fileName, T rows)
	{
		new TableTests();
		string file = Path.Combine(BLUtils.GetGameDataSavePath(), BLCrypto.EncryptAESFileName(fileName + ".bin", BLUtils.GetBLBaseCryptKey()));
		File.WriteAllBytes(file, ZeroFormatterSerializer.Serialize(rows));
		return file;
	}

	[Fact]
	public void ZeroFormatterTable_RoundTripsThroughGameDataLoadTable()
	{
		var rows = new Model.Element_FormulaList
		{
			DataList = new List<Model.Element_Formula>
			{
				new Model.Element_Formula { Idx = 1, Attacker_Element = (int)eUnitElement.fire, Attacked_Element = (int)eUnitElement.tree, Damage_Percent = 150 },
				new Model.Element_Formula { Idx = 2, Attacker_Element = (int)eUnitElement.water, Attacked_Element = (int)eUnitElement.fire, Damage_Percent = 130 },
			}
		};
		WriteTable("Element_Formula", rows);
		Assert.True(ZeroFormatterLoader<Model.Element_Formula, Model.Element_FormulaList>.IsExistFile("Element_Formula"));

		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("Element_Formula");

		var table = GameData.GetTable<DataTable.Element_Formula>();
		Assert.Equal(1.5, table.GetRate(eUnitElement.fire, eUnitElement.tree), 3);
		Assert.Equal(1.3, table.GetRate(eUnitElement.water, eUnitElement.fire), 3);
		Assert.Equal(1.0, table.GetRate(eUnitElement.light, eUnitElement.dark), 3);
	}

	[Fact]
	public void CsvTable_ReadsRowsIntoModelProperties()
	{
		File.WriteAllText(Path.Combine(BLUtils.GetGameDataSavePath(), "Element_Formula.json"), "1^1^3^150|\"2\"^2^1^130");

		List<Model.Element_Formula> rows = new CSVLoader<Model.Element_Formula>().Deserialize("Element_Formula");

		Assert.Equal(2, rows.Count);
		Assert.Equal(3, rows[0].Attacked_Element);
		Assert.Equal(150, rows[0].Damage_Percent);
		Assert.Equal(2, rows[1].Idx);
	}
}
