/*
 * Checks the yard, shop, sign-in, lottery, purchase, rate and version-prompt flows by clicking
 * through panels and comparing what look prints with ItemDB values read by reflection. Born brings
 * a session to the yard with a hatched frog, and Gold, Tickets and Stock read counts after each
 * step. Tests that must outlive a session dispose the first one and start another on its save
 * folder, editing its JSON in between. The version test points REMOTE_CONFIG_DIR at a file of its
 * own before the session starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

public class Issue4Tests
{
    private const string ItemDB = "SydaTia.Game.ItemDB";

    /// <summary>
    /// A session in the yard with a born frog; today's sign-in is taken unless told otherwise.
    /// </summary>
    private static GameSession Born(bool sign = true)
    {
        var game = new GameSession();
        game.Run(4);
        game.Do("type BornPanel m_NameInput Ribbit");
        game.Do("click BornPanel m_OKButton");
        game.Do("click BornInfoShowPanel m_OKButton");
        if (sign)
        {
            game.Do("click SignPanel m_SignButton");
            game.Do("click SignPanel m_CloseButton");
        }
        return game;
    }

    private static object Call(object target, string method, params object[] args)
    {
        // GameSession's helper asks GetMethod for the name alone and so fails on overloads. This
        // one takes the first public method with that name and number of arguments, without
        // comparing argument types.
        return target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
    }

    private static int Gold(GameSession game)
    {
        return (int)Call(game.Data(ItemDB), "GetGoldCount");
    }

    private static int Tickets(GameSession game)
    {
        return (int)Call(game.Data(ItemDB), "GetLotteryTicketCount");
    }

    private static int Stock(GameSession game, int id)
    {
        var pair = Call(game.Data(ItemDB), "FindWareHouseItemPair", id);
        // A missing pair means none in stock; otherwise its b member is taken as the count.
        return pair == null ? 0 : (int)GameSession.Get(pair, "b");
    }

    internal static IEnumerable<string> URLs(GameSession game)
    {
        // Read from the session's own UnityEngine assembly, whose statics are separate from any
        // copy the test itself loads.
        return (IEnumerable<string>)game.TypeOf("UnityEngine.Application").GetField("openedURLs").GetValue(null);
    }

    [Fact]
    public void RipeCloversHarvestByTouchAndByTheAdButton()
    {
        string save;
        using (var first = Born())
        {
            save = first.saveFolder;
        }
        // Six hours away ripen all 30 clovers; the first is a covered one.
        var file = Path.Combine(save, "ActiveInfo.json");
        var info = JsonNode.Parse(File.ReadAllText(file));
        var crops = info["m_CropsInfo"];
        crops["growthTimeString"] = (DateTime.Now.Ticks - TimeSpan.FromHours(6).Ticks).ToString();
        for (var i = 0; i < 30; i++)
        {
            crops["m_CropsInfos"][i]["cover"] = i == 0;
        }
        File.WriteAllText(file, info.ToJsonString());

        using var game = new GameSession(save);
        game.Run(4);
        var find = game.TypeOf("UnityEngine.Object").GetMethod("FindObjectsOfType").MakeGenericMethod(game.TypeOf("SydaTia.Game.CloverItem"));
        var clovers = (Array)find.Invoke(null, null);
        // Each ripe clover shows its image, so all 30 must be enabled after the start.
        Assert.Equal(30, clovers.Cast<object>().Count(c => (bool)GameSession.Get(GameSession.Get(c, "m_SelfImage"), "enabled")));

        var gold = Gold(game);
        // Touching the covered clover puts one of item 2 in the warehouse, while an uncovered one
        // gives one gold.
        game.Do("click YardPanel m_LeafRoot/Clover0");
        Assert.Equal(1, Stock(game, 2));
        game.Do("click YardPanel m_LeafRoot/Clover1");
        Assert.Equal(gold + 1, Gold(game));

        game.Do("click YardPanel m_ReciveButton");
        game.Run(1);
        // The ad button harvests the 28 clovers left at two gold each; for example, 500 gold
        // becomes 500 + 1 + 56 = 557.
        Assert.Equal(gold + 1 + 2 * 28, Gold(game));
    }

    [Fact]
    public void TheShopSellsByPriceAndRefusesWithoutGold()
    {
        using var game = Born();
        game.Do("click YardPanel m_ShopButton");
        // Each price must end its line, so 20 cannot match the start of a longer number.
        Assert.Matches("(?s)Rice Ball.*: 20\n.*Sandwich.*: 60\n.*Bento Box.*: 120\n", game.Do("look"));

        game.Do("toggle ShopPanel Tabs/Prop on");
        const string Cell = "Lists/Prop/Content/Cell(Clone)";
        Assert.Contains(Cell + "/m_GoldLabel: 100", game.Do("look"));
        // After the two clicks, OK on ShopRequestDialog buys the prop for 100 gold, so 500 becomes
        // 400.
        game.Do("click ShopPanel " + Cell);
        game.Do("click ShopPanel " + Cell);
        game.Do("click ShopRequestDialog m_OKButton");
        Assert.Equal(400, Gold(game));
        Assert.Equal(1, Stock(game, 201));
        Assert.True((bool)GameSession.Get(game.Data(ItemDB), "hasBuyItem"));
        Assert.DoesNotContain(Cell + "/m_GoldLabel: 100", game.Do("look"));

        // Ten gold is below every food price listed above, so the buy is refused and neither gold
        // nor stock changes.
        Call(game.Data(ItemDB), "SetGoldCount", 10);
        game.Do("toggle ShopPanel Tabs/Food on");
        game.Do("click ShopPanel Lists/Food/Content/Cell(Clone)");
        Assert.Contains("[open] SingleLineMsgPanel Not enough gold.", game.Do("click ShopPanel Lists/Food/Content/Cell(Clone)"));
        Assert.Equal(10, Gold(game));
        Assert.Equal(0, Stock(game, 101));
    }

    [Fact]
    public void SigningInMarksTheDayAndStoresTheReward()
    {
        string save;
        using (var game = Born(sign: false))
        {
            Assert.Contains("[open] SignPanel", game.output);
            game.Do("click SignPanel m_SignButton");
            // SignSystem is a TSingleton whose static S holds the instance, and lastSignIndex
            // reads 0 after the first sign-in.
            var state = GameSession.Get(game.TypeOf("Ixberex.TSingleton`1").MakeGenericType(game.TypeOf("SydaTia.Game.SignSystem")).GetProperty("S").GetValue(null), "weekSignState");
            Assert.Equal(0, GameSession.Get(state, "lastSignIndex"));
            // The reward is stored as one of item 233 in the cache house.
            var cache = Call(game.Data(ItemDB), "FindCacheHouseItemPair", 233);
            Assert.Equal(1, GameSession.Get(cache, "b"));
            Assert.Contains("m_SignButton/Label: Checked in", game.Do("look"));

            // Once signed, the same button closes the panel instead of signing again.
            var closed = game.Do("click SignPanel m_SignButton");
            Assert.Contains("[close] SignPanel", closed);
            Assert.DoesNotContain("[open] SignPanel", closed);
            save = game.saveFolder;
        }
        // A new session on the same save must not offer the sign-in again that day.
        using var again = new GameSession(save);
        again.Run(4);
        Assert.Contains("[open] YardPanel", again.output);
        Assert.DoesNotContain("[open] SignPanel", again.output);
    }

    [Fact]
    public void ALotteryDrawTakesFiveTicketsAndGrantsAPrize()
    {
        using var game = Born();
        game.Do("click YardPanel m_ShopButton");
        game.Do("click ShopPanel m_LotteryLinkButton");
        Call(game.Data(ItemDB), "SetLotteryTicketCount", 4);
        // Four tickets are one short of five, so the draw is refused and nothing is taken.
        Assert.Contains("[open] SingleLineMsgPanel You need 5 lottery tickets to draw.", game.Do("click LotteryPanel m_RotatoButton"));
        Assert.Equal(4, Tickets(game));
        game.Do("click SingleLineMsgPanel m_CloseButton");

        Call(game.Data(ItemDB), "SetLotteryTicketCount", 6);
        var gold = Gold(game);
        var shown = game.Do("click LotteryPanel m_RotatoButton");
        Assert.Contains("[open] RewardShowPanel", shown);
        // A draw from 6 tickets leaves 1.
        Assert.Equal(1, Tickets(game));
        var count = int.Parse(Regex.Match(game.Do("look"), "m_ItemCountLabel: × (\\d+)").Groups[1].Value);
        var gained = new[] { Gold(game) - gold, Stock(game, 102), Stock(game, 302) };
        // Exactly one of the gold gain and the stocks of items 102 and 302 must be non-zero and
        // equal the shown count. For example, three of item 102 gives {0, 3, 0}, filtered to {3}.
        Assert.Equal(new[] { count }, gained.Where(g => g != 0));
    }

    [Fact]
    public void PurchasesAreRefusedAndTheFreeVideoCoolsDown()
    {
        using var game = Born();
        game.Do("click YardPanel m_ShopButton");
        game.Do("click ShopPanel m_AddGoldButton");
        // The optional [n] suffix matches cells that share the name Cell(Clone), and the line
        // break makes the name end there, so child paths are not counted.
        Assert.Equal(6, Regex.Matches(game.Do("look"), "button m_SellView/Content/Cell\\(Clone\\)(\\[\\d\\])?\n").Count);

        game.Do("click PurchasePanel m_SellView/Content/Cell(Clone)");
        // Clicking a paid pack leaves gold unchanged at 500, the starting amount.
        Assert.Equal(500, Gold(game));

        // The video's reward is the REWARD_GOLD_COUNT const (row 9), given once per cooldown.
        var reward = int.Parse(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "const.txt"))
            .Select(l => l.Split('\t')).Single(r => r[0] == "9")[1]);
        game.Do("click PurchasePanel m_RewardVideoButton");
        Assert.Matches("m_FreeStateLabel: \\d+m\\d+s", game.Do("look"));
        Assert.Equal(500 + reward, Gold(game));
        // A second press during the cooldown is refused and adds no gold.
        Assert.Contains("[open] FloatMessagePanel Ad not ready", game.Do("click PurchasePanel m_RewardVideoButton"));
        Assert.Equal(500 + reward, Gold(game));
    }

    [Fact]
    public void TheRatePanelOpensTheMarketPage()
    {
        using var game = Born();
        game.Do("click YardPanel m_RateButton");
        Assert.Contains("Do you enjoy playing with Ribbit?", game.Do("look"));
        game.Do("click RatePanel m_OkButton");
        Assert.Contains("market://details?id=com.sydatia.game", URLs(game));
    }

    [Fact]
    public void ANewerAppVersionOpensThePromptAndItsDownload()
    {
        var config = Directory.CreateTempSubdirectory("config").FullName;
        // A tab-separated table: a header row, then the app id, version 1.2.0, a description and
        // the download URL.
        File.WriteAllText(Path.Combine(config, "app_config.txt"), "Id\tVersion\tDesc\tUrl\ncom.sydatia.game\t1.2.0\tNew trips.\thttp://localhost/app/v120\n");
        // The variable is set before the session starts, since the prompt opens during startup.
        // Tests run one at a time because parallelization is disabled, so no other test sees it
        // while it is set.
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_DIR", config);
        try
        {
            using var game = new GameSession();
            game.Run(4);
            Assert.Contains("[open] HotfixPanel", game.output);
            var look = game.Do("look");
            Assert.Contains("m_VisionLabel: 1.2.0", look);
            Assert.Contains("m_DescLabel: New trips.", look);
            game.Do("click HotfixPanel m_OKButton");
            Assert.Contains("http://localhost/app/v120", URLs(game));
        }
        finally
        {
            // Cleared even on failure, so later sessions read no remote config.
            Environment.SetEnvironmentVariable("REMOTE_CONFIG_DIR", null);
        }
    }
}
