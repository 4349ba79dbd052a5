/*
 * Follows the frog's trips, mail, album, friend visits and chat through panel clicks and the data
 * objects the game keeps, read by reflection. Born brings a session to the yard, and Give and Pack
 * put items in the warehouse and move them into the bag table. F2 and F2Until force timeline
 * events until a wanted frog state comes up. Tests that depend on time away save, rewrite the end
 * tick of the last friend event with SetVisitEnd, and start a new session on that save; others
 * rewind an event's end and send the app to the background and back.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class Issue5Tests
{
    private const string ItemDB = "SydaTia.Game.ItemDB";
    /// <summary>
    /// The first cloned cell's button; both the bag packing and the friend feeding pick from it.
    /// </summary>
    private const string Cell = "ItemList/Content/Cell(Clone)/m_Button";

    /// <summary>
    /// A session in the yard with a born frog and today's sign-in taken.
    /// </summary>
    private static GameSession Born()
    {
        var game = new GameSession();
        game.Run(4);
        game.Do("type BornPanel m_NameInput Ribbit");
        game.Do("click BornPanel m_OKButton");
        game.Do("click BornInfoShowPanel m_OKButton");
        game.Do("click SignPanel m_SignButton");
        game.Do("click SignPanel m_CloseButton");
        return game;
    }

    private static object Call(object target, string method, params object[] args)
    {
        // Same lookup as in Issue4Tests: the first public method with the name and argument count.
        return target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
    }

    private static object Singleton(GameSession game, string type)
    {
        // TSingleton<T>.S gives the instance of a singleton type from the session's own
        // assemblies.
        return game.TypeOf("Ixberex.TSingleton`1").MakeGenericType(game.TypeOf(type)).GetProperty("S").GetValue(null);
    }

    /// <summary>
    /// Items the player owns (bought or brought home) before the job starts.
    /// </summary>
    private static void Give(GameSession game, int id, int count)
    {
        Call(game.Data(ItemDB), "AddItem2WareHouse", id, count, true);
    }

    private static int Stock(GameSession game, int id)
    {
        var pair = Call(game.Data(ItemDB), "FindWareHouseItemPair", id);
        return pair == null ? 0 : (int)GameSession.Get(pair, "b");
    }

    private static (int, int) Slot(GameSession game, string cell, int index)
    {
        // cell names a member of ItemDB's tableBag (foodCell, luckyCell, propCell). The pair's a
        // is the item id and b its count, so (0, 0) is an empty slot.
        var pair = Call(GameSession.Get(GameSession.Get(game.Data(ItemDB), "tableBag"), cell), "GetItemPair", index);
        return ((int)GameSession.Get(pair, "a"), (int)GameSession.Get(pair, "b"));
    }

    private static object LastEvent(GameSession game)
    {
        return GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "GetLastTimeLineEvent");
    }

    private static IList List(GameSession game, string list)
    {
        return (IList)GameSession.Get(game.Data("SydaTia.Game.ActiveInfo"), list);
    }

    /// <summary>
    /// Packs a rice ball, a clover and a desert map (scenery 6) through the prepare and bag panels.
    /// </summary>
    internal static void Pack(GameSession game)
    {
        // Two rice balls and two clovers but only one map, so after packing the stocks are 1, 1
        // and 0.
        Give(game, 101, 2);
        Give(game, 301, 2);
        Give(game, 204, 1);
        game.Do("click YardPanel m_HouseButton");
        game.Do("click HousePanel m_PrepareLinkButton");
        foreach (var slot in new[] { "Food0", "Luck0", "Prop0" })
        {
            // Each slot button opens BagPanel, and its first cell fills that slot: Food0, Luck0
            // and Prop0 fill foodCell, luckyCell and propCell.
            game.Do("click PreparePanel TablePage/" + slot + "/m_Button");
            game.Do("click BagPanel " + Cell);
        }
    }

    /// <summary>
    /// F2 forces the frog's next event; the game then reloads the yard, which shows new tips.
    /// </summary>
    internal static string F2(GameSession game)
    {
        game.Do("key F2");
        // Two seconds let the yard reload. game.output is read before look runs because Do clears
        // the output when it starts, and C# evaluates the left operand first.
        game.Run(2);
        return game.output + game.Do("look");
    }

    /// <summary>
    /// Presses F2 until the forced event has the given state (a trip: "Traveling"); returns what
    /// was shown meanwhile.
    /// </summary>
    internal static string F2Until(GameSession game, string state)
    {
        var shown = "";
        // The state is checked before each press, so no press is made if the frog is already in
        // it. After 40 presses the loop gives up and the caller sees whatever state came last.
        for (int i = 0; i < 40 && GameSession.Get(LastEvent(game), "GetFrogState").ToString() != state; i++)
        {
            shown += F2(game);
        }
        return shown;
    }

    /// <summary>
    /// Rewrites the end of the last friend timeline event in the saved FriendsInfo.
    /// </summary>
    private static void SetVisitEnd(string save, DateTime end)
    {
        var file = Path.Combine(save, "FriendsInfo.json");
        var json = JsonNode.Parse(File.ReadAllText(file));
        // a holds the friend timeline events, and each event's b is its end tick as a string.
        var events = json["a"].AsArray();
        events[events.Count - 1]["b"] = end.Ticks.ToString();
        File.WriteAllText(file, json.ToJsonString());
    }

    [Fact]
    public void PackingTheBagMovesItemsFromTheWarehouseAndResetPutsThemBack()
    {
        using var game = Born();
        Pack(game);

        Assert.Equal((101, 1), Slot(game, "foodCell", 0));
        Assert.Equal((301, 1), Slot(game, "luckyCell", 0));
        Assert.Equal((204, 1), Slot(game, "propCell", 0));
        // Each packed item leaves the warehouse: 2 - 1, 2 - 1 and 1 - 1.
        Assert.Equal((1, 1, 0), (Stock(game, 101), Stock(game, 301), Stock(game, 204)));
        Assert.Contains("TablePage/Prop0/m_CountLabel: 1", game.Do("look"));

        game.Do("click PreparePanel TablePage/m_ResetButton");
        Assert.Equal((0, 0), Slot(game, "foodCell", 0));
        Assert.Equal((0, 0), Slot(game, "propCell", 0));
        // Reset empties the slots and returns all three items to the warehouse.
        Assert.Equal((2, 2, 1), (Stock(game, 101), Stock(game, 301), Stock(game, 204)));
        Assert.DoesNotContain("m_CountLabel", game.Do("look"));
    }

    [Fact]
    public void WithAPackedBagTheFrogTravelsAndComesBackWithASouvenirMail()
    {
        using var game = Born();
        Pack(game);
        var shown = F2Until(game, "Traveling");

        var trip = LastEvent(game);
        Assert.Equal("Traveling", GameSession.Get(trip, "GetFrogState").ToString());
        // The trip's traveller a is 6, the desert map's scenery.
        Assert.Equal(6, GameSession.Get(GameSession.Get(trip, "traveller"), "a"));
        Assert.Equal(1, GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "travelTimes"));
        // The bag is emptied when the trip starts.
        Assert.Equal((0, 0), Slot(game, "foodCell", 0));
        Assert.Equal((0, 0), Slot(game, "propCell", 0));
        Assert.Contains("text   m_MessageLabel: Ribbit has left on a trip.", shown);
        var notes = (IList)GameSession.Get(Singleton(game, "Ixberex.SocialMgr"), "notifications");
        // There must be exactly one scheduled notification, for the return.
        Assert.Contains("Your frog is back home!", Assert.Single(notes.Cast<object>()).ToString());
        game.Do("click MessageTipsPanel m_OKButton");
        // A streak of humane and island sceneries counted before; the desert (humanity and island
        // 0, 45 degrees) breaks both.
        var processes = ((Array)GameSession.Get(Singleton(game, "SydaTia.Game.AchievementModule"), "m_ProcessList")).Cast<object>()
            .Where(p => p != null && (p.GetType().Name == "HumanismProcess" || p.GetType().Name == "IslandTravelerProcess")).ToList();
        // Both processes get a count of 2 before the trip ends, so the final assert shows that the
        // desert reset them to 0.
        processes.ForEach(p => p.GetType().GetField("m_Count", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p, 2));

        shown = F2(game);
        Assert.Contains("text   m_MessageLabel: Ribbit is back from Golden Desert!", shown);
        // The souvenir is the mail whose process is 3, and its sender is 1.
        var souvenir = List(game, "m_MailLists").Cast<object>().Single(m => (int)GameSession.Get(m, "process") == 3);
        Assert.Equal(1, GameSession.Get(souvenir, "senderID"));
        var journey = game.Data("SydaTia.Game.JournayInfo");
        Assert.Equal(100f, Convert.ToSingle(GameSession.Get(journey, "d")));
        // After the desert trip, JournayInfo's d must reach 100 and its e and f must both hold 45.
        Assert.Equal((45, 45), ((int)GameSession.Get(journey, "e"), (int)GameSession.Get(journey, "f")));
        var desert = game.TypeOf("SydaTia.Game.TDSceneryTable").GetMethod("GetData").Invoke(null, new object[] { 6 });
        // Column 7 of scenery 6, read through the row's indexer, must be 1.
        Assert.Equal(1f, desert.GetType().GetProperty("Item").GetValue(desert, new object[] { 7 }));
        Assert.Equal(2, processes.Count);
        Assert.All(processes, p => Assert.Equal(0, GameSession.Get(p, "m_Count")));
        Assert.NotEqual("Traveling", GameSession.Get(LastEvent(game), "GetFrogState").ToString());
    }

    [Fact]
    public void TheMailPanelOpensALetterAndASouvenirMailAndATipShowsOnce()
    {
        using var game = Born();
        Pack(game);
        F2Until(game, "Traveling");
        game.Do("click MessageTipsPanel m_OKButton");
        // The return adds one tip, and closing MessageTipsPanel removes it, so it shows only once.
        F2(game);
        Assert.Single(List(game, "m_TipsLists"));
        game.Do("click MessageTipsPanel m_OKButton");
        Assert.Empty(List(game, "m_TipsLists"));

        var panel = game.Do("click YardPanel m_MailButton") + game.Do("look");
        Assert.Contains("A letter from Ribbit", panel);
        Assert.Contains("Gifts from Ribbit", panel);

        // The first cell is the letter mail; confirming it opens the photo and files letter 6 in
        // the letter list.
        game.Do("click MailPanel MailList/Content/Cell(Clone)/m_Button");
        var photo = game.Do("click MsgBoxPanel m_OKButton") + game.Do("look");
        Assert.Contains("[open] PhotoShowPanel", photo);
        var letter = Assert.Single(List(game, "m_LetterLists"));
        Assert.Equal(6, GameSession.Get(letter, "letterID"));
        game.Do("click PhotoShowPanel m_CloseButton");

        var gold = (int)GameSession.Get(game.Data(ItemDB), "goldCount");
        // The first cell now opens ReceiveItemPanel, so it is the gift mail, and afterwards no
        // mail is left.
        game.Do("click MailPanel MailList/Content/Cell(Clone)/m_Button");
        Assert.Contains("[open] ReceiveItemPanel", game.Do("click MsgBoxPanel m_OKButton"));
        Assert.Empty(List(game, "m_MailLists"));
        Assert.InRange((int)GameSession.Get(game.Data(ItemDB), "goldCount") - gold, 40, 79);
        Assert.InRange(Stock(game, 406), 1, 2);
        Assert.InRange(Stock(game, 405), 1, 2);
    }

    [Fact]
    public void TheAlbumListsLettersNewestFirstAndDeletesOne()
    {
        using var game = Born();
        // letters is the live list, read once; the deletion below shows through it.
        var letters = List(game, "m_LetterLists");
        foreach (var id in new[] { 1, 2 })
        {
            // The dates are id - 3 hours: letter 1 is two hours old and letter 2 one hour old.
            // Letter 2 is therefore newest, its cell comes first, and deleting that cell leaves
            // letter 1.
            var info = Activator.CreateInstance(game.TypeOf("SydaTia.Game.LetterInfo"), id, 1, DateTime.Now.AddHours(id - 3).Ticks);
            Call(GameSession.Get(Singleton(game, "SydaTia.Game.GameplayMgr"), "activeMgr"), "AddLetterInfo", info);
        }
        game.Do("click YardPanel m_HouseButton");
        game.Do("click HousePanel m_BookMarkLinkButton");
        // The [n] suffixes tell apart cells that share the name Cell(Clone).
        Assert.Equal(2, Regex.Matches(game.Do("look"), @"PhotoList/Content/Cell\(Clone\)(\[\d\])?/m_Button").Count);

        Assert.Contains("[open] PhotoShowPanel", game.Do("click AlbumPanel PhotoList/Content/Cell(Clone)/m_Button"));
        Assert.Contains("m_NoteLabel: ", game.Do("look"));
        game.Do("click PhotoShowPanel m_DeleteButton");
        var closed = game.Do("click DeleteLetterPanel m_Confirm");
        Assert.Contains("[close] PhotoShowPanel", closed);
        Assert.Equal(1, GameSession.Get(Assert.Single(letters), "letterID"));
        Assert.Single(Regex.Matches(game.Do("look"), @"PhotoList/Content/Cell\(Clone\)(\[\d\])?/m_Button"));

        // A letter added while the album is open shows at once; the letter moving to the second
        // cell, which showed it before, keeps its playmate icon.
        var info3 = Activator.CreateInstance(game.TypeOf("SydaTia.Game.LetterInfo"), 3, 1, DateTime.Now.Ticks);
        // Letter 3, dated now, becomes the first cell and pushes the remaining letter to the
        // second.
        Call(GameSession.Get(Singleton(game, "SydaTia.Game.GameplayMgr"), "activeMgr"), "AddLetterInfo", info3);
        Assert.Equal(2, Regex.Matches(game.Do("look"), @"PhotoList/Content/Cell\(Clone\)(\[\d\])?/m_Button").Count);
        var views = ((Array)game.TypeOf("UnityEngine.Object").GetMethod("FindObjectsOfType").MakeGenericMethod(game.TypeOf("SydaTia.Game.LetterView")).Invoke(null, null)).Cast<object>();
        // Only views with a positive m_FriendID are checked, and each of them must keep its
        // playmate image active.
        Assert.All(views.Where(v => (int)GameSession.Get(v, "m_FriendID") > 0), v => Assert.True((bool)GameSession.Get(GameSession.Get(GameSession.Get(v, "m_PlaymateImage"), "gameObject"), "activeSelf")));
    }

    [Fact]
    public void AFriendVisitsIsFedAndLeavesAGiftMail()
    {
        string save;
        using (var first = Born())
        {
            F2(first);
            save = first.saveFolder;
        }
        // The frog is alone until a few seconds after the next start; when the app comes back from
        // the background after that, a visit begins.
        var alone = DateTime.Now.AddSeconds(8);
        SetVisitEnd(save, alone);
        using (var game = new GameSession(save))
        {
            game.Run(2);
            // Sleeps until half a second past alone, so the background return below comes after
            // the alone period has ended.
            Thread.Sleep(alone - DateTime.Now + TimeSpan.FromSeconds(0.5));
            game.Do("pause on");
            Assert.Contains("button FriendAnim/m_Button", game.Do("pause off") + game.Do("look"));
            var visit = ((IList)GameSession.Get(game.Data("SydaTia.Game.FriendsInfo"), "a")).Cast<object>().Last();
            // d holds the visiting friend's id, which must be between 2 and 4.
            var friend = (int)GameSession.Get(visit, "d");
            Assert.InRange(friend, 2, 4);
            // Its tip shows when the yard opens again.
            game.Do("click YardPanel m_HouseButton");
            Assert.Contains("came to visit Ribbit.", game.Do("click HousePanel m_YardLinkButton") + game.Do("look"));
            game.Do("click MessageTipsPanel m_OKButton");

            Give(game, 401, 2);
            // Touching the friend opens BagPanel, and picking the first cell feeds one of the two
            // 401s, which is stored as the visit's e.
            Assert.Contains("[open] BagPanel", game.Do("click YardPanel FriendAnim/m_Button"));
            game.Do("click BagPanel " + Cell);
            Assert.Equal(401, GameSession.Get(visit, "e"));
            Assert.Equal(1, Stock(game, 401));
        }
        // The visit ended a minute before the next start, so that start settles it.
        SetVisitEnd(save, DateTime.Now.AddMinutes(-1));
        using (var game = new GameSession(save))
        {
            game.Run(2);
            Assert.Contains("enjoyed Ribbit's snack", game.Do("look"));
            game.Do("click MessageTipsPanel m_OKButton");
            var gift = Assert.Single(List(game, "m_MailLists"));
            Assert.Equal("True", GameSession.Get(gift, "action"));

            var gold = (int)GameSession.Get(game.Data(ItemDB), "goldCount");
            var tickets = (int)GameSession.Get(game.Data(ItemDB), "lotteryTicketCount");
            game.Do("click YardPanel m_MailButton");
            game.Do("click MailPanel MailList/Content/Cell(Clone)/m_Button");
            Assert.Contains("[open] ReceiveItemPanel", game.Do("click MsgBoxPanel m_OKButton"));
            Assert.InRange((int)GameSession.Get(game.Data(ItemDB), "goldCount") - gold, 15, 29);
            Assert.Equal(tickets + 1, GameSession.Get(game.Data(ItemDB), "lotteryTicketCount"));
            Assert.Empty(List(game, "m_MailLists"));
        }
    }

    [Fact]
    public void ATripBegunWhileTheAppWasAwayLastsItsSceneryStay()
    {
        using var game = Born();
        Pack(game);
        var frog = game.Data("SydaTia.Game.FrogInfo");
        // A deferred query: each Any() below re-reads the event list.
        var trips = ((IEnumerable)GameSession.Get(frog, "m_TimeEventList")).Cast<object>().Where(e => GameSession.Get(e, "GetFrogState").ToString() == "Traveling");
        // The app comes back five hours after the frog's last event ended.
        for (int i = 0; i < 10 && !trips.Any(); i++)
        {
            // Up to ten tries are made, since the event started on return need not be a trip.
            // Pausing on and off after the rewind sends the app away and back.
            Call(LastEvent(game), "SetEndTime", DateTime.Now.AddHours(-5).Ticks);
            game.Do("pause on");
            game.Do("pause off");
        }
        var trip = trips.First();
        var stay = TimeSpan.FromTicks((long)Call(trip, "GetEndTime") - (long)Call(trip, "GetBeginTime"));
        // A trip lasts its scenery's stay, between 30 and 60 minutes.
        Assert.InRange(stay.TotalSeconds, 1800, 3600);
    }

    [Fact]
    public void FriendSlotsMissedWhileAwayAlternate()
    {
        string save;
        using (var first = Born())
        {
            F2(first);
            save = first.saveFolder;
        }
        // Alone until four hours ago: a visit (two hours), an alone hour and a visit since.
        SetVisitEnd(save, DateTime.Now.AddHours(-4));
        using var game = new GameSession(save);
        game.Run(2);
        var visits = ((IList)GameSession.Get(game.Data("SydaTia.Game.FriendsInfo"), "a")).Cast<object>();
        // d > 0 marks a visit. The events are the alone one that ended four hours ago, a visit
        // until two hours ago, an alone hour, then a visit since one hour ago.
        Assert.Equal(new[] { false, true, false, true }, visits.Select(v => (int)GameSession.Get(v, "d") > 0));
    }

    [Fact]
    public void TouchingTheFrogShowsAChatLine()
    {
        using var game = Born();
        F2Until(game, "Sleeping");
        var state = GameSession.Get(LastEvent(game), "GetFrogState");
        Assert.Equal("Sleeping", state.ToString());
        game.Do("click YardPanel m_HouseButton");
        // The frog's button is named after its state, possibly under a path, and the match ends at
        // the line break.
        var frog = Regex.Match(game.Do("look"), "button (\\S*" + state + ")\n").Groups[1].Value;
        game.Do("click HousePanel " + frog);
        var chat = Regex.Match(game.Do("look"), frog + "/m_FrogChat: (.+)").Groups[1].Value;

        Assert.NotEmpty(chat);
        // stateAIInfo is indexed by the state's number, and one touch counts once.
        var ai = ((IList)GameSession.Get(game.Data("SydaTia.Game.FrogAIInfo"), "stateAIInfo"))[(int)state];
        Assert.Equal(1, GameSession.Get(ai, "clickCount"));
        // The chat rows of the frog's state are those with 100 in its FrogState column.
        var keys = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "frog_chat.txt")).Skip(1)
            .Select(l => l.Split('\t')).Where(r => r[1 + (int)state] == "100").Select(r => "FROG_CHAT_" + r[0]).ToList();
        // keys are taken from rows after the header whose column state + 1 reads 100, since column
        // 0 holds the row id that follows FROG_CHAT_. Here each key's text is looked up in the
        // English language file.
        var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "language_en.txt"))
            .Select(l => l.Split('\t')).Where(l => keys.Contains(l[0])).Select(l => l[1]);
        // The label need only be a prefix of one of those lines.
        Assert.Contains(lines, l => l.StartsWith(chat));
    }
}
