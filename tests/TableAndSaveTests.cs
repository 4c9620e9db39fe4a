/*
 * Covers persistence and the array helpers: profile fields written in one GameHost run come back
 * in the next run on the same save folder, and TableUtil cells and the Remove and Add extensions
 * are checked directly.
 */
using Xunit;
using ZendaRa;

public class TableAndSaveTests
{
    [Fact]
    public void ProfileChangesAreSavedAndTheNextStartRestoresThem()
    {
        string folder;
        using (GameHost host = new GameHost().Start())
        {
            folder = host.SaveFolder;
            host.Player.Coins = 123;
            host.Player.Ads = 7;
            host.Player.AlreadyOwnedMonster = new[] { "105", "100" };
            host.Player.BattleMonster = new string[0];
        }
        using (GameHost host = new GameHost(folder).Start())
        {
            Assert.Equal(123, host.Player.Coins);
            Assert.Equal(7, host.Player.Ads);
            // Owned IDs were set as 105, 100 but read back as 100, 105.
            Assert.Equal(new[] { "100", "105" }, host.Player.AlreadyOwnedMonster);
            Assert.Empty(host.Player.BattleMonster);
        }
    }

    [Fact]
    public void ArrayCellsRoundTripAndAnEmptyCellIsAnEmptyArray()
    {
        string[] ids = { "100", "101" };
        Assert.Equal(ids, TableUtil.LoadStringArray(TableUtil.ToString(ids)));
        Assert.Empty(TableUtil.LoadStringArray(TableUtil.ToString(new string[0])));
        Assert.Equal(new[] { 1.5f, 3f }, TableUtil.LoadFloatArray("1.5,3"));
        Assert.Equal(2.5f, TableUtil.LoadVector2("1,2.5").y);
    }

    [Fact]
    public void RemoveTakesOnlyTheFirstCopyAndAddAppends()
    {
        string[] owned = { "100", "101", "100" };
        // Remove drops only the first matching entry and returns an equal array when the ID is
        // absent; Add returns a longer array and leaves owned at three entries.
        Assert.Equal(new[] { "101", "100" }, owned.Remove("100"));
        Assert.Equal(owned, owned.Remove("999"));
        Assert.Equal(new[] { "100", "101", "100", "102" }, owned.Add("102"));
        Assert.Equal(3, owned.Length);
    }
}
