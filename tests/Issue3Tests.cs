/*
 * Drives whole game sessions through GameSession's text commands, then checks the [open] and
 * [close] lines the Player prints and the saved data read back by reflection. Every test starts a
 * fresh session and runs it four more seconds so the startup panels have opened, and Hatch then
 * names the frog through BornPanel. The second-start test reuses one save folder across two
 * sessions and edits the saved JSON between them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

public class Issue3Tests
{
    /// <summary>
    /// The name must not be empty, or the frog stays unborn, as the first test shows.
    /// </summary>
    private static void Hatch(GameSession game, string name)
    {
        game.Do("type BornPanel m_NameInput " + name);
        game.Do("click BornPanel m_OKButton");
    }

    [Fact]
    public void FirstStartShowsTheYardAndHatchesTheNamedFrog()
    {
        using var game = new GameSession();
        game.Run(4);
        // (?s) lets .* cross line breaks, and the dot after open matches its closing bracket, so
        // this only checks that the four panels opened in this order.
        Assert.Matches("(?s)open. LogoPanel.*open. LoadingPanel.*open. YardPanel.*open. BornPanel", game.output);
        Assert.Contains("[open] MainTopMenuPanel", game.output);

        game.Do("type BornPanel m_NameInput \"\"");
        Assert.Contains("Please enter a valid name.", game.Do("click BornPanel m_OKButton"));
        // The frog data is read once and checked again after hatching, so the later asserts rely
        // on the same data object being updated.
        var frog = game.Data("SydaTia.Game.FrogInfo");
        Assert.False((bool)GameSession.Get(frog, "isBorn"));

        var shown = game.Do("type BornPanel m_NameInput Ribbit") + game.Do("click BornPanel m_OKButton");
        Assert.Contains("[open] BornInfoShowPanel", shown);
        Assert.Equal("Ribbit", GameSession.Get(frog, "frogName"));
        Assert.True((bool)GameSession.Get(frog, "isBorn"));
        var countries = ((IEnumerable)game.TypeOf("SydaTia.Game.TDFrogCountryTable").GetProperty("dataList").GetValue(null)).Cast<object>();
        Assert.Contains(GameSession.Get(frog, "country"), countries.Select(c => GameSession.Get(c, "name")));
        Assert.Equal(500, GameSession.Get(game.Data("SydaTia.Game.ItemDB"), "goldCount"));
        Assert.Single((IEnumerable)GameSession.Get(frog, "m_TimeEventList"));

        Assert.Contains("[open] SignPanel", game.Do("click BornInfoShowPanel m_OKButton"));
    }

    [Fact]
    public void ASecondStartFindsTheSavedFrog()
    {
        string save;
        using (var first = new GameSession())
        {
            first.Run(4);
            Hatch(first, "Ribbit");
            // F2 forces the frog's next event, so the save holds two timeline events before the
            // first one is aged.
            first.Do("key F2");
            save = first.saveFolder;
        }
        // The first of the two events ended eleven days ago; a start drops events older than ten.
        var file = Path.Combine(save, "FrogInfo.json");
        var json = JsonNode.Parse(File.ReadAllText(file));
        // Ticks are stored as strings. Setting them 12 to 11 days back puts the first event past
        // the ten-day cutoff, so only the forced event should remain.
        json["m_TimeEventList"][0]["beginTime"] = DateTime.Now.AddDays(-12).Ticks.ToString();
        json["m_TimeEventList"][0]["endTime"] = DateTime.Now.AddDays(-11).Ticks.ToString();
        File.WriteAllText(file, json.ToJsonString());
        using var game = new GameSession(save);
        game.Run(4);
        var frog = game.Data("SydaTia.Game.FrogInfo");
        Assert.Equal("Ribbit", GameSession.Get(frog, "frogName"));
        Assert.Equal(500, GameSession.Get(game.Data("SydaTia.Game.ItemDB"), "goldCount"));
        Assert.Single((IEnumerable)GameSession.Get(frog, "m_TimeEventList"));
        Assert.Contains("[open] YardPanel", game.output);
        Assert.DoesNotContain("[open] BornPanel", game.output);
    }

    [Fact]
    public void TheHouseLinkAndTheYardLinkSwitchScenesAndBackClosesAPanel()
    {
        using var game = new GameSession();
        game.Run(4);
        Hatch(game, "Ribbit");
        game.Do("click BornInfoShowPanel m_OKButton");

        Assert.Contains("[open] HousePanel", game.Do("click YardPanel m_HouseButton"));
        var activity = GameSession.Get(GameSession.Get(game.Data("SydaTia.Game.FrogInfo"), "GetLastTimeLineEvent"), "GetFrogState");
        // The house shows a button named after the frog's current state, possibly under a path.
        Assert.Matches("button (\\S+/)?" + activity + "\\b", game.Do("look"));
        Assert.Contains("[close] HousePanel", game.Do("click HousePanel m_YardLinkButton"));
        Assert.Contains("button m_MenuRoot/m_HouseButton", game.Do("look"));

        game.Do("click YardPanel m_ShopButton");
        Assert.Contains("[close] ShopPanel", game.Do("back"));
    }

    [Fact]
    public void GoingToTheBackgroundWritesThePlayerPrefs()
    {
        using var game = new GameSession();
        game.Run(4);
        Hatch(game, "Ribbit");
        game.Do("click BornInfoShowPanel m_OKButton");
        game.Do("click SignPanel m_SignButton");
        var prefs = Path.Combine(game.saveFolder, "PlayerPrefs.json");
        // The key may not be written before the app goes to the background, and a missing file
        // counts the same as one without it.
        Assert.False(File.Exists(prefs) && File.ReadAllText(prefs).Contains("sign_index_key"));

        game.Do("pause on");
        Assert.Contains("sign_index_key", File.ReadAllText(prefs));
    }
}
