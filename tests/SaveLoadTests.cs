/*
 * Checks that SaveLoad writes a string to a file in the folder that holds the data folder, reads
 * its first line back, and returns null for missing files.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	[Fact]
	public void WritesAStringBesideTheDataFolderAndReadsItsFirstLineBack()
	{
		Play.Launch();
		SaveLoad saveLoad = Play.Script<SaveLoad>("GameManager(Clone)");
		saveLoad.writeStringToFile("3|2|Sergeant", "save");
		Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(Play.DataFolder), "save")));
		Assert.Equal("3|2|Sergeant", saveLoad.readStringFromFile("save"));
		Assert.Null(saveLoad.readStringFromFile("missing"));
	}
}
