/*
 * Exercises the frog's profile and the features around it by driving a GameSession through text
 * commands and reading game state back through reflection. The features covered are achievements,
 * titles, the frog's info, messages and diary, rename and sex change, settings, the handbook, the
 * world map, the house TV, friend invites, the first-purchase guide, and the debug and back keys.
 * Each test starts from Hatched, which plays through naming and hatching so the yard is showing.
 * The private helpers reach singletons, public methods, saved prefs, open panels and the gold
 * count, since the game types are only known by name at run time. Tests that check persistence
 * dispose the first session and open a new one on its saveFolder.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

public class Issue6Tests
{
    /// <summary>
    /// A first start with the frog hatched and the yard showing.
    /// </summary>
    private static GameSession Hatched()
    {
        // The session runs for 4 seconds before any input, giving the birth panel time to open
        // before its name field is typed into.
        var game = new GameSession();
        game.Run(4);
        game.Do("type BornPanel m_NameInput Ribbit");
        game.Do("click BornPanel m_OKButton");
        game.Do("click BornInfoShowPanel m_OKButton");
        return game;
    }

    private static object S(GameSession game, string type)
    {
        var flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;
        // Looks for a public static property S on the type itself, including inherited ones. If
        // there is none, it closes the generic singleton base over the type and reads S from
        // there.
        return (game.TypeOf(type).GetProperty("S", flags) ?? game.TypeOf("Ixberex.TSingleton`1").MakeGenericType(game.TypeOf(type)).GetProperty("S", flags)).GetValue(null);
    }

    private static object Call(object target, string method, params object[] args)
    {
        // Takes the first public method whose name and parameter count match, so overloads are
        // told apart only by arity. GetMethods returns them in no fixed order, so the choice
        // between two same-arity overloads is not predictable.
        return target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
    }

    private static int Pref(GameSession game, string key)
    {
        // Calls the game's PlayerPrefs.GetInt with a default of 0, so a key that was never written
        // reads as 0.
        return (int)game.TypeOf("UnityEngine.PlayerPrefs").GetMethod("GetInt", new[] { typeof(string), typeof(int) }).Invoke(null, new object[] { key, 0 });
    }

    private static object Panel(GameSession game, string name)
    {
        // Takes the last match in the UI manager's openPanels list, so a panel opened more than
        // once resolves to its latest instance. Returns null when no panel of that class name is
        // open.
        return ((IEnumerable)GameSession.Get(S(game, "Ixberex.UIMgr"), "openPanels")).Cast<object>().LastOrDefault(p => p.GetType().Name == name);
    }

    private static object Gold(GameSession game)
    {
        return GameSession.Get(game.Data("SydaTia.Game.ItemDB"), "goldCount");
    }

    [Fact]
    public void ATripBringingBackEnoughGoldCompletesItsAchievement()
    {
        using var game = Hatched();
        var events = S(game, "Ixberex.EventSystem");
        var key = Enum.Parse(game.TypeOf("SydaTia.Game.EventID"), "OnBackEarnGoldChange");
        // Sends OnBackEarnGoldChange with an argument of 60 through the generic Send, closed over
        // the EventID enum type. Sent this way, it looks like a trip returning with 60 gold.
        events.GetType().GetMethod("Send").MakeGenericMethod(key.GetType()).Invoke(events, new object[] { key, new object[] { 60 } });

        // A tenth of a second is enough for the unlock panel to open.
        game.Run(0.1f);
        Assert.Contains("[open] AchievementUnlockPanel", game.output);
        // A second unlock during the first one's delay waits for its turn.
        var other = ((IList)game.TypeOf("SydaTia.Game.TDAchievementTable").GetField("m_DataList", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[0];
        // Takes the first row of the achievement table and shows it as an unlock while the first
        // toast is still on screen.
        game.TypeOf("SydaTia.Game.AchievementUnlockPanel").GetMethod("ShowAchievementUnlockPanel").Invoke(null, new[] { other });
        // Right after the second unlock is requested, the label still shows the first achievement,
        // proving the second one is queued.
        Assert.Contains("m_AchievementNameLabel: Treasure Trip", game.Do("look"));
        Assert.True((bool)Call(game.Data("SydaTia.Game.JournayInfo"), "CheckHasTitle", 12));
        // Achievement 12 both grants title 12 and stores a state of 3 under its per-id pref key.
        Assert.Equal(3, Pref(game, "achievement_state_12"));
        // After 3 more seconds the queued achievement's name replaces the first, and 2 seconds
        // later the panel closes.
        game.Run(3);
        Assert.Contains("m_AchievementNameLabel: " + Call(other, "GetName"), game.Do("look"));
        game.Run(2);
        Assert.Contains("[close] AchievementUnlockPanel", game.output);

        // The single completed achievement shows up as one achievement point on the frog's
        // profile.
        Assert.Contains("m_AchievementPoint: 1", game.Do("click MainTopMenuPanel m_FrogInfoButton") + game.Do("look"));
        // The optional bracketed index lets the match hit any cloned achievement item, whichever
        // of them reads Done.
        Assert.Matches(@"AchievementItem.Clone.(\[\d+\])?/m_ShowText: Done", game.Do("click FrogInfoPanel m_AchievementButton") + game.Do("look"));
    }

    [Fact]
    public void ChoosingAnOwnedTitleShowsItOnTheProfile()
    {
        string save;
        using (var game = Hatched())
        {
            save = game.saveFolder;
            // Grants title 1 without selecting it, so the profile still reads No title until a
            // cell is clicked.
            Call(game.Data("SydaTia.Game.JournayInfo"), "AddTitle", 1);
            game.Do("click MainTopMenuPanel m_FrogInfoButton");
            Assert.Contains("text   m_TitleName: No title", game.Do("look"));
            var list = game.Do("click FrogInfoPanel m_TitleButton") + game.Do("look");
            Assert.Contains("m_TitleName: Big Eater", list);
            // Titles the frog does not own are listed with a masked name.
            Assert.Contains("m_TitleName: ????", list);

            // Clicks the first title cell, which is the owned title 1, and that makes it the
            // current title.
            game.Do("click TitlePanel m_TitleList/m_Content/TitleCellItem(Clone)/m_Button");
            Assert.Equal(1, Call(game.Data("SydaTia.Game.JournayInfo"), "GetCurrentTitle"));
            game.Do("click TitlePanel m_CloseButton");
            Assert.Contains("text   m_TitleName: Big Eater", game.Do("look"));
        }
        // A fresh session on the same save folder must restore the selected title.
        using (var again = new GameSession(save))
        {
            again.Do("click MainTopMenuPanel m_FrogInfoButton");
            Assert.Contains("text   m_TitleName: Big Eater", again.Do("look"));
        }
    }

    [Fact]
    public void TheProfileShowsTheFrogItsMessagesAndItsDiary()
    {
        using var game = Hatched();
        game.Do("key F2");
        // F2 adds a time event; waiting 3 seconds lets the session settle before the profile is
        // opened.
        game.Run(3);
        game.Do("click MainTopMenuPanel m_FrogInfoButton");
        var info = game.Do("look");
        Assert.Contains("m_NameLabel: Ribbit", info);
        Assert.Contains("m_MessageTitleLabel: Ribbit's message board", info);
        var frog = game.Data("SydaTia.Game.FrogInfo");
        Assert.Contains("m_TourNumsLabel: " + Call(frog, "GetTravelTimes"), info);
        Assert.Contains("m_TitleName: No title", info);

        var events = ((IEnumerable)GameSession.Get(frog, "m_TimeEventList")).Cast<object>().ToList();
        // After hatching and one F2 there are two time events, and the message panel lists one
        // line per event.
        Assert.Equal(2, events.Count);
        var messages = game.Do("click FrogInfoPanel m_AllMessageButton") + game.Do("look");
        var texts = messages.Split('\n').Where(l => l.Contains("m_StateMessage: ")).ToList();
        Assert.Equal(2, texts.Count);
        var newest = Call(game.TypeOf("SydaTia.Game.TDFrogMessageTable").GetMethod("GetData").Invoke(null, new[] { Call(events[1], "GetMessageId") }), "GetMessage");
        // Messages are listed newest first, so the first listed line must match the message of the
        // last event, events[1].
        Assert.EndsWith("m_StateMessage: " + newest, texts[0].TrimEnd());

        game.Do("click FrogMessagePanel m_CloseButton");
        var diary = game.Do("click FrogInfoPanel m_TravelDiaryButton") + game.Do("look");
        // The diary starts with six sceneries and a count of 0 on each.
        Assert.Equal(6, diary.Split('\n').Count(l => l.Contains("m_SceneryCountLabel: 0")));
        Assert.Contains("m_SceneryNameLabel: Green Meadow", diary);

        // A trip to the desert made in this session counts at once.
        game.Do("click TravelDiaryPanel m_CloseButton");
        game.Do("click FrogInfoPanel m_CloseButton");
        // Packs the frog and advances with F2 until it is traveling. The tips are dismissed after
        // it leaves and after the next F2, which ends the trip.
        Issue5Tests.Pack(game);
        Issue5Tests.F2Until(game, "Traveling");
        game.Do("click MessageTipsPanel m_OKButton");
        Issue5Tests.F2(game);
        game.Do("click MessageTipsPanel m_OKButton");
        game.Do("click MainTopMenuPanel m_FrogInfoButton");
        diary = game.Do("click FrogInfoPanel m_TravelDiaryButton") + game.Do("look");
        // Captures the path of the Golden Desert cell so its own count label can be checked. The
        // trailing newline keeps a count such as 10 from matching.
        var desert = Regex.Match(diary, "(\\S+)/m_SceneryNameLabel: Golden Desert").Groups[1].Value;
        Assert.Contains(desert + "/m_SceneryCountLabel: 1\n", diary);
        // Exactly one scenery moved from 0 to 1: six zeros become five.
        Assert.Equal(5, diary.Split('\n').Count(l => l.Contains("m_SceneryCountLabel: 0")));
    }

    [Fact]
    public void RenameTakesItsPriceAndRefusesEmptyNamesAndTooLittleGold()
    {
        using var game = Hatched();
        game.Do("click MainTopMenuPanel m_FrogInfoButton");
        game.Do("click FrogInfoPanel m_InfoEditButton");
        // The first rename costs 300, shown as a negative price.
        Assert.Contains("m_PriceLabel: -300", game.Do("look"));
        game.Do("type RenamePanel m_NameInput \"\"");
        // An empty name is refused with a message, and the panel stays open.
        Assert.Contains("Please enter a valid name.", game.Do("click RenamePanel m_OKButton"));

        game.Do("type RenamePanel m_NameInput Hopper");
        Assert.Contains("[close] RenamePanel", game.Do("click RenamePanel m_OKButton"));
        Assert.Equal("Hopper", GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "frogName"));
        // Gold drops from 500 to 200 after paying 300.
        Assert.Equal(200, Gold(game));
        Assert.Equal(2, Pref(game, "change_name_key"));
        Assert.Contains("m_NameLabel: Hopper", game.Do("look"));

        game.Do("click FrogInfoPanel m_InfoEditButton");
        game.Do("type RenamePanel m_NameInput Leaper");
        // The second rename is refused at 200 gold, and neither the name nor the gold changes.
        Assert.Contains("Not enough gold.", game.Do("click RenamePanel m_OKButton"));
        Assert.Equal("Hopper", GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "frogName"));
        Assert.Equal(200, Gold(game));
    }

    [Fact]
    public void ChangeSexFlipsTheSexForItsPriceAndRefusesTooLittleGold()
    {
        using var game = Hatched();
        var frog = game.Data("SydaTia.Game.FrogInfo");
        var gender = (int)Call(frog, "GetGender");
        game.Do("click MainTopMenuPanel m_FrogInfoButton");
        game.Do("click FrogInfoPanel m_ChangeSexButton");
        Assert.Contains("[close] ChangeSexPanel", game.Do("click ChangeSexPanel m_OKButton"));
        // The gender is taken to be 0 or 1, so one flip turns g into 1 - g.
        Assert.Equal(1 - gender, Call(frog, "GetGender"));
        // The first change spends all 500 gold, which leaves nothing for the retry below.
        Assert.Equal(0, Gold(game));
        Assert.Equal(2, Pref(game, "change_sex_key"));

        game.Do("click FrogInfoPanel m_ChangeSexButton");
        Assert.Contains("Not enough gold.", game.Do("click ChangeSexPanel m_OKButton"));
        Assert.Equal(1 - gender, Call(frog, "GetGender"));
        // After a refusal the panel stays open until CloseButton is clicked.
        Assert.Contains("[close] ChangeSexPanel", game.Do("click ChangeSexPanel CloseButton"));

        // The second change costs 1000, the third and every later one 1500.
        foreach (var price in new[] { 1000, 1500, 1500 })
        {
            // Gold is set to exactly the expected price, so a successful change must leave 0.
            Call(game.Data("SydaTia.Game.ItemDB"), "SetGoldCount", price);
            game.Do("click FrogInfoPanel m_ChangeSexButton");
            Assert.Contains("m_PriceLabel: -" + price, game.Do("look"));
            Assert.Contains("[close] ChangeSexPanel", game.Do("click ChangeSexPanel m_OKButton"));
            Assert.Equal(0, Gold(game));
        }
        // There are four flips in all, one paid and three in the loop, so the gender returns to
        // its starting value.
        Assert.Equal(gender, Call(frog, "GetGender"));
    }

    [Fact]
    public void SoundAndLanguageSettingsApplyAndAreKeptAcrossStarts()
    {
        string save;
        using (var game = Hatched())
        {
            game.Do("click MainTopMenuPanel m_FrogInfoButton");
            game.Do("click FrogInfoPanel m_SettingButton");
            Assert.Contains("toggle m_SoundToggle: on", game.Do("look"));
            game.Do("toggle SettingPanel m_SoundToggle off");
            // Turning the one sound toggle off writes 0 to both the music and the sound pref.
            Assert.Equal(0, Pref(game, "audio_music_enable") + Pref(game, "audio_sound_enable"));

            game.Do("toggle SettingPanel Languages/Chinese on");
            var look = game.Do("look");
            // Switching to Chinese relocalizes the open profile at once, including the frog's name
            // inside the message-board title.
            Assert.Contains("m_TitleName: 暂无称号", look);
            Assert.Contains("m_MessageTitleLabel: Ribbit的留言板", look);
            save = game.saveFolder;
        }
        using (var game = new GameSession(save))
        {
            // The reloaded session runs 2 seconds before the top menu is clicked.
            game.Run(2);
            game.Do("click MainTopMenuPanel m_FrogInfoButton");
            game.Do("click FrogInfoPanel m_SettingButton");
            var look = game.Do("look");
            Assert.Contains("toggle m_SoundToggle: off", look);
            Assert.Contains("toggle Languages/Chinese: on", look);
            Assert.Contains("m_TitleName: 暂无称号", look);

            game.Do("toggle SettingPanel m_SoundToggle on");
            game.Do("toggle SettingPanel Languages/English on");
            Assert.Contains("m_TitleName: No title", game.Do("look"));
            // Turning sound back on stores 1 for each of the two flags, so together they sum to 2.
            Assert.Equal(2, Pref(game, "audio_music_enable") + Pref(game, "audio_sound_enable"));
        }
    }

    [Fact]
    public void TheHandbookUnmasksOwnedItemsOnly()
    {
        using var game = Hatched();
        // Puts one of item 401 into the warehouse, so exactly that icon becomes owned.
        Call(game.Data("SydaTia.Game.ItemDB"), "AddItem2WareHouse", 401, 1, true);
        game.Do("click MainTopMenuPanel m_RecordButton");
        Assert.Contains("[open] IconTagPanel", game.Do("click RecordPanel m_HandBookButton"));
        game.Do("toggle IconTagPanel Tabs/Speciality on");
        // A masked cell shows the mask's label before its name.
        var cells = new System.Collections.Generic.List<(string name, bool masked)>();
        bool masked = false;
        foreach (var line in game.Do("look").Split('\n'))
        {
            // The mask label comes before the describe label of the same cell, so the flag gathers
            // until the next describe line. It is then reset for the following cell.
            masked |= line.Contains("/m_MaskImage/Label: Not found yet");
            if (Regex.IsMatch(line, @"IconTagLongItem\(Clone\)(\[\d+\])?/m_DescribeLabel: "))
            {
                // Splitting on the first ": " keeps the item name whole, even if it contains that
                // separator itself.
                cells.Add((line.Split(": ", 2)[1].Trim(), masked));
                masked = false;
            }
        }
        Assert.Equal(6, cells.Count);
        var name = Call(game.TypeOf("SydaTia.Game.TDItemTable").GetMethod("GetData").Invoke(null, new object[] { 401 }), "GetName");
        // Of the six Speciality cells, only the owned item 401 shows without a mask.
        Assert.Equal(new[] { name }, cells.Where(c => !c.masked).Select(c => (object)c.name));
        Assert.True((bool)Call(game.Data("SydaTia.Game.JournayInfo"), "IsIconOwned", 401));
    }

    [Fact]
    public void TheWorldMapPlacesOneCellPerScenery()
    {
        using var game = Hatched();
        Assert.Contains("[open] WorldMapPanel", game.Do("click MainTopMenuPanel m_WorldMapButton"));
        var root = GameSession.Get(Panel(game, "WorldMapPanel"), "m_SceneryRoot");
        var sceneries = ((IEnumerable)game.TypeOf("SydaTia.Game.TDSceneryTable").GetProperty("dataList").GetValue(null)).Cast<object>().ToList();
        // The root has one child per scenery row, in table order, so child i is compared with row
        // i.
        Assert.Equal(sceneries.Count, GameSession.Get(root, "childCount"));
        for (int i = 0; i < sceneries.Count; i++)
        {
            var position = GameSession.Get(Call(root, "GetChild", i), "localPosition");
            // The view's reference points span 720 units for 360 degrees, latitude along x.
            Assert.Equal(2 * Convert.ToSingle(GameSession.Get(sceneries[i], "worldPositionY")), (float)GameSession.Get(position, "x"), 3);
            Assert.Equal(2 * Convert.ToSingle(GameSession.Get(sceneries[i], "worldPositionX")), (float)GameSession.Get(position, "y"), 3);
        }
        Assert.Contains("[close] WorldMapPanel", game.Do("click WorldMapPanel CloseButton"));
    }

    [Fact]
    public void TheHouseTvCyclesTheConfiguredAddressesAndOpensTheNativeAd()
    {
        using var game = Hatched();
        game.Do("click YardPanel m_HouseButton");
        var tvButton = GameSession.Get(Panel(game, "HousePanel"), "m_TVButton");
        // Reads the TV component off the button's GameObject through GetComponent(Type), because
        // the TV type is only known at run time.
        var tv = tvButton.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(tvButton, new object[] { game.TypeOf("SydaTia.Game.TV") });
        var view = GameSession.Get(tv, "m_NetImageView");
        var urls = ((IEnumerable)game.TypeOf("SydaTia.Game.TDTvConfigTable").GetProperty("dataList").GetValue(null)).Cast<object>().Select(r => (string)GameSession.Get(r, "url")).ToList();
        var shown = new System.Collections.Generic.HashSet<string>();
        // Samples the shown image once a second for 40 seconds. Every configured address must
        // appear, and nothing else.
        for (int i = 0; i < 40; i++)
        {
            shown.Add((string)GameSession.Get(view, "imageUrl"));
            game.Run(1);
        }
        Assert.Equal(urls.OrderBy(u => u), shown.OrderBy(u => u));
        game.Do("click HousePanel m_TVButton/m_LinkButton");
        // The link button opens exactly one URL, and it must be one of the configured addresses.
        Assert.Contains(Assert.Single(Issue4Tests.URLs(game)), urls);

        // A click on the TV itself, rather than its link button, opens the native ad panel.
        Assert.Contains("[open] NativeAdPanel", game.Do("click HousePanel m_TVButton"));
        Assert.Contains("[close] NativeAdPanel", game.Do("click NativeAdPanel m_NativeAdView/m_CloseButton"));
    }

    [Fact]
    public void AFinishedFriendRequestPaysOnceADayAndTheStandInInviteIsCancelled()
    {
        using var game = Hatched();
        var adapter = S(game, "Ixberex.FacebookSocialAdapter");
        bool? answer = null;
        Call(adapter, "InviteFriends", (Action<bool>)(r => answer = r));
        game.Run(1);
        Assert.False(answer);
        Assert.Equal(500, Gold(game));

        // testRequestsFinish is a static field, so setting it affects every later invite on the
        // adapter.
        adapter.GetType().GetField("testRequestsFinish").SetValue(null, true);
        Call(adapter, "InviteFriends", (Action<bool>)(r => answer = r));
        // A finished request answers at once, without running the session, and pays 10 gold.
        Assert.True(answer);
        Assert.Contains("You got 10 gold.", game.Do("look"));
        Assert.Equal(510, Gold(game));
        Call(adapter, "InviteFriends", (Action<bool>)(r => answer = r));
        game.Run(1);
        // A third invite on the same day pays nothing more, so the gold stays at 510.
        Assert.Equal(510, Gold(game));
    }

    [Fact]
    public void TheFirstPurchaseShowsTheGuideTipOnce()
    {
        string save;
        using (var game = Hatched())
        {
            game.Do("click YardPanel m_ShopButton");
            game.Do("click ShopPanel Lists/Food/Content/Cell(Clone)");
            // Clicking the food cell twice does not open the guide tip yet; the tip only comes
            // with confirming the purchase.
            Assert.DoesNotContain("GuideTipsPanel", game.Do("click ShopPanel Lists/Food/Content/Cell(Clone)"));
            var tip = game.Do("click ShopRequestDialog m_OKButton") + game.Do("look");
            Assert.Contains("[open] GuideTipsPanel", tip);
            Assert.Contains("m_TipsText: Open the table in the house", tip);
            Assert.Contains("[close] GuideTipsPanel", game.Do("click GuideTipsPanel m_CloseButton"));
            // Closing the tip stores guide_finish_1 as 1, and the reloaded session below checks
            // this stops it from showing again.
            Assert.Equal(1, Pref(game, "guide_finish_1"));
            save = game.saveFolder;
        }
        using (var game = new GameSession(save))
        {
            game.Run(2);
            game.Do("click YardPanel m_ShopButton");
            game.Do("click ShopPanel Lists/Food/Content/Cell(Clone)");
            game.Do("click ShopPanel Lists/Food/Content/Cell(Clone)");
            game.Do("click ShopRequestDialog m_OKButton");
            // The whole output of the new session is checked, so a tip shown at any step would
            // fail the test.
            Assert.DoesNotContain("GuideTipsPanel", game.output);
        }
    }

    [Fact]
    public void DebugKeysAndTheBackKeyWork()
    {
        using var game = Hatched();
        // F1 opens the title panel.
        Assert.Contains("[open] TitlePanel", game.Do("key F1"));
        var events = (ICollection)GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "m_TimeEventList");
        int count = events.Count;
        game.Do("key F2");
        // Each F2 adds exactly one time event to the frog.
        Assert.Equal(count + 1, ((ICollection)GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "m_TimeEventList")).Count);
        // A lucky roll on F2 may unlock an achievement: its toast plays out first. With no unlock
        // queued the unlock panel closes again at once.
        for (int i = 0; i < 30 && Panel(game, "AchievementUnlockPanel") != null; i++) game.Run(1);
        game.Do("key F3");
        // After F3 no unlock panel may be open.
        Assert.Null(Panel(game, "AchievementUnlockPanel"));
        game.Do("key F4");
        // F4 stores remove_all_ad_key as 1.
        Assert.Equal(1, Pref(game, "remove_all_ad_key"));

        game.Do("click MainTopMenuPanel m_FrogInfoButton");
        // The first back closes the top panel, the second asks for confirmation, and the third
        // sets the engine loop's hasQuit.
        Assert.Contains("[close] FrogInfoPanel", game.Do("back"));
        Assert.Contains("Press again to quit", game.Do("back"));
        game.Do("back");
        Assert.True((bool)game.TypeOf("UnityEngine.EngineLoop").GetProperty("hasQuit").GetValue(null));
    }
}
