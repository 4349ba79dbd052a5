/*
 * Each test loads tab-separated table data into the static lists of the table classes, then checks
 * lookups, weighted prize draws, reload behaviour and random letter picks. Tables are static and
 * shared between tests, so each test parses its own data before asserting. Tests that draw at
 * random set RandomHelper.seed to 1 first, which keeps their results repeatable.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using SydaTia.Game;
using Xunit;

public class TableTests
{
    private static readonly string Resources = Path.Combine(AppContext.BaseDirectory, "Resources");

    [Fact]
    public void SignTableParsesTheShippedFileInAnyColumnOrder()
    {
        TDSignTable.Parse(File.ReadAllBytes(Path.Combine(Resources, "sign.txt")));
        // Rows are projected to tuples so the later reordered parse can be compared value by
        // value.
        var shipped = TDSignTable.dataList.Select(r => (r.id, r.goldCount, r.itemID)).ToList();
        Assert.Equal(7, shipped.Count);
        Assert.Equal((1, 1, 233), shipped[0]);

        // Columns in another order, one the row class does not map, and an empty cell.
        var text = new StringBuilder("ItemID\tNote\tId\tGoldCount\r\n");
        foreach (var row in shipped)
        {
            text.Append(row.itemID).Append("\tday\t").Append(row.id).Append('\t').Append(row.goldCount).Append("\r\n");
        }
        // The extra row uses a bare LF ending and leaves GoldCount empty, which the test expects
        // to read as 0.
        text.Append("7\tspare\t8\t\n");
        TDSignTable.Parse(Encoding.UTF8.GetBytes(text.ToString()));

        // Take(7) checks that the shipped rows keep their order even though the columns are now in
        // a different order.
        Assert.Equal(shipped, TDSignTable.dataList.Take(7).Select(r => (r.id, r.goldCount, r.itemID)));
        Assert.Equal((8, 0, 7), (TDSignTable.GetData(8).id, TDSignTable.GetData(8).goldCount, TDSignTable.GetData(8).itemID));
    }

    [Fact]
    public void LotteryDrawsReachEveryRow()
    {
        TDLotteryTable.Parse(File.ReadAllBytes(Path.Combine(Resources, "lottery.txt")));
        Ixberex.RandomHelper.seed = 1;
        // With 400 seeded draws, every row id is expected to appear at least once.
        var drawn = Enumerable.Range(0, 400).Select(_ => TDLotteryTable.GetPrize().id).Distinct();
        Assert.Equal(TDLotteryTable.dataList.Select(r => r.id).OrderBy(id => id), drawn.OrderBy(id => id));

        // Chances 20, 40, 80, 100: as running bounds a row ends below its chance; as shares they
        // add up to 20, 60, 140.
        var byChance = typeof(TDLotteryTable).GetMethod("GetRandomPrizeByChance", BindingFlags.Static | BindingFlags.NonPublic);
        Assert.Equal(new[] { 1, 2, 2, 3, 4 }, new[] { 19, 20, 39, 40, 99 }.Select(i => ((TDLottery)byChance.Invoke(null, new object[] { i })).id));
        Assert.Equal(new[] { 1, 2, 2, 3, 3, 4 }, new[] { 19, 20, 59, 60, 139, 140 }.Select(i => TDLotteryTable.GetRandomPrize(i).id));
    }

    [Fact]
    public void ItemListsFollowAReload()
    {
        var text = File.ReadAllText(Path.Combine(Resources, "item.txt"));
        TDItemTable.Parse(Encoding.UTF8.GetBytes(text));
        Assert.Equal(6, TDItemTable.GetAllSpecialItems().Count);
        // Changing the column after id 401 from 4 to 5 moves that row out of the special items,
        // dropping the count from 6 to 5.
        TDItemTable.Reload(Encoding.UTF8.GetBytes(text.Replace("\n401\t4\t", "\n401\t5\t")));
        Assert.Equal(5, TDItemTable.GetAllSpecialItems().Count);
        Assert.Contains(TDItemTable.GetData(401), TDItemTable.GetAllNormalCollections());
    }

    [Fact]
    public void RandomLettersRangeFromNoneToAll()
    {
        var scenery = new TDScenery();
        Assert.Empty(scenery.GetRandomLetters());
        scenery.AddLetter(new TDLetter());
        scenery.AddLetter(new TDLetter());
        Ixberex.RandomHelper.seed = 1;
        // Across 40 seeded draws from two letters, the lengths seen are exactly 1 and 2, so a draw
        // from a non-empty scenery is never empty.
        Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 40).Select(_ => scenery.GetRandomLetters().Length).Distinct().OrderBy(n => n));
    }
}
