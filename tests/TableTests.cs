using System;
using System.IO;
using System.Linq;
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
        var shipped = TDSignTable.dataList.Select(r => (r.id, r.goldCount, r.itemID)).ToList();
        Assert.Equal(7, shipped.Count);
        Assert.Equal((1, 1, 233), shipped[0]);

        // Columns in another order, one the row class does not map, and an empty cell.
        var text = new StringBuilder("ItemID\tNote\tId\tGoldCount\r\n");
        foreach (var row in shipped)
        {
            text.Append(row.itemID).Append("\tday\t").Append(row.id).Append('\t').Append(row.goldCount).Append("\r\n");
        }
        text.Append("7\tspare\t8\t\n");
        TDSignTable.Parse(Encoding.UTF8.GetBytes(text.ToString()));

        Assert.Equal(shipped, TDSignTable.dataList.Take(7).Select(r => (r.id, r.goldCount, r.itemID)));
        Assert.Equal((8, 0, 7), (TDSignTable.GetData(8).id, TDSignTable.GetData(8).goldCount, TDSignTable.GetData(8).itemID));
    }

    [Fact]
    public void LotteryDrawsReachEveryRow()
    {
        TDLotteryTable.Parse(File.ReadAllBytes(Path.Combine(Resources, "lottery.txt")));
        Ixberex.RandomHelper.seed = 1;
        var drawn = Enumerable.Range(0, 400).Select(_ => TDLotteryTable.GetPrize().id).Distinct();
        Assert.Equal(TDLotteryTable.dataList.Select(r => r.id).OrderBy(id => id), drawn.OrderBy(id => id));
    }
}
