/*
 * Checks that starting GameHost brings the framework up: it reports LOAD_SUCCESS, the global and
 * NPC tables can be read, the profile holds monsters 100 and 101, and a Profile_1 file exists in
 * the save folder.
 */
using System.IO;
using UnityEngine;
using Xunit;
using ZendaRa;

public class StartTests
{
    [Fact]
    public void TestStartsTheFrameworkWhichLoadsTablesAndProfileThenReportsSuccess()
    {
        using (GameHost host = new GameHost().Start())
        {
            Assert.Equal(LoadEvenetType.LOAD_SUCCESS, host.Reported);
            Assert.Equal(200f, GameData.Instance.globalDataDictionary["20"].value[0]);
            Assert.Equal("100", GameData.Instance.npcDataDictionary["10001"].characterId);
            Assert.Equal(new[] { "100", "101" }, host.Player.AlreadyOwnedMonster);
            Assert.True(File.Exists(Path.Combine(host.SaveFolder, "Profile_1")));
        }
    }
}
