/*
 * Drives the menu and game scenes the way typed lines do, through Program.Read and Engine.Frame,
 * or calls round's useCard and refresh directly, then checks the players' stat rows, labels, hands
 * and object positions. Each row holds eight ints: an income and its stock for each of three
 * sources at indexes 0 to 5, then the castle at 6 and the wall at 7. Row 0 plays the left side and
 * row 1 the right. Because the engine's state is static, each test rebuilds its scene through
 * LoadScene, which empties Engine.objects first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the engine's state is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// the scenes as the start builds them
static class Scenes
{
    /// <summary>
    /// Registers the builders, loads the menu and runs one frame so the menu's Start has run before
    /// the test reads it.
    /// </summary>
    public static menu Menu()
    {
        Program.Scenes();
        SceneManager.LoadScene(0);
        Engine.Frame();
        return GameObject.Find("Menu").GetComponent<menu>();
    }

    // the game in English, at row 0's first turn
    public static round Game()
    {
        // The menu comes first because start is a menu command; language on sets the toggle, and
        // the start test then finds language 1 saved and used.
        Menu();
        Program.Read("language on");
        Program.Read("start");
        return GameObject.Find("Scripts").GetComponent<round>();
    }

    // fixes what the card in that slot plays
    public static stats Card(round r, int slot, int source, int type)
    {
        // Only source and type change, and these two pick the card's entry in data.cards, which
        // the deal test reads as name [1], cost [2], text [4] and image number [5].
        stats s = r.cards[slot].GetComponent<stats>();
        s.source = source;
        s.type = type;
        return s;
    }

    public static List<string> Texts(TextMesh[] labels)
    {
        List<string> texts = new List<string>();
        foreach (TextMesh t in labels)
        {
            texts.Add(t.text);
        }
        return texts;
    }
}

public class JobTests
{
    [Fact]
    public void SliderSetsLabelAndSetTheWindowedResolution()
    {
        menu m = Scenes.Menu();
        Program.Read("slider 2");
        Program.Read("set");
        Assert.Equal("1280x720 Windowed", m.text.text);
        Assert.Equal(1280, Screen.width);
        Assert.Equal(720, Screen.height);
        Program.Read("slider 4");
        Program.Read("set");
        Assert.Equal("1280x720 Windowed", m.text.text);
        Assert.Equal(1280, Screen.width);
    }

    [Fact]
    public void ToggleWritesEnglishWhenOnAndCzechWhenOff()
    {
        menu m = Scenes.Menu();
        // With the toggle on, every menu text shows language[1]; turning it off brings back
        // language[0].
        Program.Read("language on");
        for (int i = 0; i < m.language[1].Count; i++)
        {
            Assert.Equal(m.language[1][i], m.objects[i].text);
        }
        Program.Read("language off");
        for (int i = 0; i < m.language[0].Count; i++)
        {
            Assert.Equal(m.language[0][i], m.objects[i].text);
        }
    }

    [Fact]
    public void StartSavesTheLanguageAndTheGameShowsIt()
    {
        round r = Scenes.Game();
        Assert.Equal(1, PlayerPrefs.GetInt("saveString"));
        Assert.Equal(1, r.language);
        foreach (GameObject g in r.cards)
        {
            stats s = g.GetComponent<stats>();
            // With language 1 each card takes its name from entry [1] and its text from entry [4]
            // of its data.cards entry.
            Assert.Equal(data.cards[s.source][s.type][1], s.name.text);
            Assert.Equal(data.cards[s.source][s.type][4], s.text.text);
        }
    }

    [Fact]
    public void DealGivesTenCardsEachAndPaysRowZero()
    {
        round r = Scenes.Game();
        Assert.Equal(10, r.cards.Count);
        Assert.Equal(10, r.cards1.Count);
        // Row 0, whose turn opens the game, has been paid an income of 2 into each stock, 5 to 7,
        // while row 1 still holds 5.
        Assert.Equal(new List<int> { 2, 7, 2, 7, 2, 7, 30, 10 }, r.players[0]);
        Assert.Equal(new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 }, r.players[1]);
        Assert.Equal(new List<string> { "2", "7", "2", "7", "2", "7", "30", "10" }, Scenes.Texts(r.player1res));
        Assert.Equal(new List<string> { "2", "5", "2", "5", "2", "5", "30", "10" }, Scenes.Texts(r.player2res));
        Assert.True(r.select.transform.position.x < 0);
        foreach (GameObject g in r.cards1)
        {
            Assert.False(g.activeSelf);
        }
        foreach (GameObject g in r.cards)
        {
            stats s = g.GetComponent<stats>();
            int cost = (int)data.cards[s.source][s.type][2];
            Assert.Equal(cost.ToString(), s.cost.text);
            // Background and icon sprites are named source + 1, the image by entry [5] as two
            // digits, so 3 gives "03".
            Assert.Equal((s.source + 1).ToString(), s.background.sprite.name);
            Assert.Equal((s.source + 1).ToString(), s.icon.sprite.name);
            Assert.Equal(((int)data.cards[s.source][s.type][5]).ToString("D2"), s.image.sprite.name);
            // The stock for a source sits at index source * 2 + 1, so source 2 is checked against
            // index 5.
            Assert.Equal(r.players[0][s.source * 2 + 1] < cost, s.falses.activeSelf);
            Assert.False(s.hide.activeSelf);
        }
    }

    [Fact]
    public void ClickPlaysAnAffordableCardOnly()
    {
        round r = Scenes.Game();
        // Plank: 2 bricks, castle +1
        stats s = Scenes.Card(r, 0, 0, 0);
        GameObject next = r.cards[1];
        Program.Read("click 0");
        // Paying 2 bricks from index 1 takes 7 to 5, and the castle goes from 30 to 31 with its
        // label.
        Assert.Equal(5, r.players[0][1]);
        Assert.Equal(31, r.players[0][6]);
        Assert.Equal("31", r.player1res[6].text);
        Assert.Equal(9, r.cards.Count);
        // The card from slot 1 has moved into slot 0 within Read's twenty frames.
        Assert.Equal(new Vector3(-7.65f, -3.3f, 0), next.transform.position);
        Assert.DoesNotContain(s.gameObject, Engine.objects);
        Assert.Equal(s.text.text, GameObject.Find("textClose").GetComponent<TextMesh>().text);
        Assert.Same(s.image.sprite, GameObject.Find("imageClose").GetComponent<SpriteRenderer>().sprite);
        Assert.Same(s.background.sprite, GameObject.Find("backgroundClose").GetComponent<SpriteRenderer>().sprite);
        // Revive: 20 crystals, with 7 in stock
        Scenes.Card(r, 0, 2, 10);
        Program.Read("click 0");
        // Seven crystals fall short of 20, so nothing is paid and the hand stays at nine.
        Assert.Equal(9, r.cards.Count);
        Assert.Equal(new List<int> { 2, 5, 2, 7, 2, 7, 31, 10 }, r.players[0]);
        // a second click while the played card still flies away does nothing
        Scenes.Card(r, 0, 0, 0);
        GameObject played = r.cards[0];
        Engine.Click(played);
        Engine.Frame();
        Engine.Click(played);
        Engine.Frame();
        // Only the first frame plays it: bricks go 5 to 3 and the castle 31 to 32, once.
        Assert.Equal(new List<int> { 2, 3, 2, 7, 2, 7, 32, 10 }, r.players[0]);
    }

    [Fact]
    public void SpacePassesTheTurnWithIncomeAndADrawnCard()
    {
        round r = Scenes.Game();
        Scenes.Card(r, 0, 0, 0);
        Program.Read("click 0");
        Program.Read("space");
        // Passing moves select to the right and pays row 1, taking each stock from 5 to 7.
        Assert.True(r.select.transform.position.x > 0);
        Assert.Equal(new List<int> { 2, 7, 2, 7, 2, 7, 30, 10 }, r.players[1]);
        Assert.Equal(10, r.cards.Count);
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.True(r.select.transform.position.x < 0);
        // Back on row 0, an income of 2 lifts its stocks from 5, 7, 7 to 7, 9, 9, and the castle
        // keeps the 31 from the plank.
        Assert.Equal(new List<int> { 2, 7, 2, 9, 2, 9, 31, 10 }, r.players[0]);
        Assert.Equal(10, r.cards.Count);
        stats drawn = r.cards[9].GetComponent<stats>();
        // After a single frame the drawn card, r.cards[9], is still at its start with hide on;
        // twenty frames later it sits in slot 9 at x = 7.65 with hide off.
        Assert.Equal(new Vector3(-1, 5.3f, 0), drawn.transform.position);
        Assert.True(drawn.hide.activeSelf);
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(new Vector3(-7.65f + 1.7f * 9, -3.3f, 0), drawn.transform.position);
        Assert.False(drawn.hide.activeSelf);
    }

    [Fact]
    public void CastleAndWallSinkPerPointBelowHundred()
    {
        round r = Scenes.Game();
        r.players[0][6] = 50;
        r.players[1][6] = 100;
        r.players[0][7] = 0;
        r.players[1][7] = 10;
        Engine.Frame();
        // Each point below 100 lowers the object by 0.04685 from -4.675: a castle of 50 gives
        // -4.675 - 2.3425 = -7.0175, and a wall of 10 is 90 below, giving -8.8915. One frame is
        // enough to apply it.
        Assert.Equal(-4.675 - 0.04685 * 50, r.castle[0].transform.localPosition.y, 4);
        Assert.Equal(-4.675, r.castle[1].transform.localPosition.y, 4);
        Assert.Equal(-4.675 - 0.04685 * 100, r.wall[0].transform.localPosition.y, 4);
        Assert.Equal(-4.675 - 0.04685 * 90, r.wall[1].transform.localPosition.y, 4);
    }

    [Fact]
    public void WinStopsClicksAndSpaceStartsANewGame()
    {
        round r = Scenes.Game();
        r.players[1][6] = 10;
        r.players[0][3] = 15;
        // Puffer fish: 15 weapons, castle -10
        Scenes.Card(r, 0, 1, 4);
        Program.Read("click 0");
        // Row 0 has 15 weapons at index 3, so the card is paid and row 1's castle goes 10 to 0;
        // the win shows at x = -3.1, row 0's side.
        Assert.True(r.win.activeSelf);
        Assert.Equal(new Vector3(-3.1f, -1.3f, 0), r.win.transform.position);
        Scenes.Card(r, 0, 0, 0);
        Program.Read("click 0");
        // After the win a click plays nothing: nine cards and 7 bricks stay.
        Assert.Equal(9, r.cards.Count);
        Assert.Equal(7, r.players[0][1]);
        List<GameObject> old = new List<GameObject>(r.cards);
        old.AddRange(r.cards1);
        // Space after the win destroys both old hands and deals ten cards each; this time row 1 is
        // paid and row 0 stays at 5.
        Program.Read("space");
        Assert.False(r.win.activeSelf);
        Assert.False(r.end);
        foreach (GameObject g in old)
        {
            Assert.DoesNotContain(g, Engine.objects);
        }
        Assert.Equal(10, r.cards.Count);
        Assert.Equal(10, r.cards1.Count);
        Assert.Equal(new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 }, r.players[0]);
        Assert.Equal(new List<int> { 2, 7, 2, 7, 2, 7, 30, 10 }, r.players[1]);
    }
}

public class RuleTests
{
    [Theory]
    [InlineData(1, 6)]
    [InlineData(5, 7)]
    [InlineData(8, 0)]
    [InlineData(11, 5)]
    [InlineData(22, 2)]
    [InlineData(26, 1)]
    [InlineData(27, 3)]
    [InlineData(31, 4)]
    public void BuildAndGainEffectsRaiseOneOwnStat(int id, int index)
    {
        round r = Scenes.Game();
        List<int> own = new List<int> { 2, 7, 2, 7, 2, 7, 30, 10 };
        own[index] += 1;
        // Each id adds its amount, here 1, to one of row 0's own stats and leaves row 1 alone: id
        // 1 raises the castle (index 6), id 8 the first income (index 0).
        r.useCard(id, 1);
        Assert.Equal(own, r.players[0]);
        Assert.Equal(new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 }, r.players[1]);
    }

    [Fact]
    public void DrawEffectsStopAtTenCards()
    {
        round r = Scenes.Game();
        // From seven cards, drawing 2 gives nine, and drawing 5 stops at ten instead of fourteen.
        r.cards.RemoveRange(0, 3);
        r.useCard(23, 2);
        Assert.Equal(9, r.cards.Count);
        r.useCard(34, 5);
        Assert.Equal(10, r.cards.Count);
    }

    [Fact]
    public void ReserveIgnoresItsAmount()
    {
        round r = Scenes.Game();
        // The amount 7 plays no part: the castle goes 30 to 40 and the wall 10 to 5.
        r.useCard(10, 7);
        Assert.Equal(40, r.players[0][6]);
        Assert.Equal(5, r.players[0][7]);
    }

    [Fact]
    public void AttacksHitWallOrCastleAndWallDamageCarriesOn()
    {
        round r = Scenes.Game();
        // Id 12 takes 2 from the wall, 10 to 8; id 14 takes 4 from the castle, 30 to 26, and
        // leaves the wall at 8.
        r.useCard(12, 2);
        Assert.Equal(8, r.players[1][7]);
        r.useCard(14, 4);
        Assert.Equal(26, r.players[1][6]);
        Assert.Equal(8, r.players[1][7]);
        // The wall of 8 takes 8 of the 20 and the other 12 reach the castle, 26 to 14; after
        // refresh the wall reads 0.
        r.useCard(17, 20);
        r.refresh();
        Assert.Equal(14, r.players[1][6]);
        Assert.Equal(0, r.players[1][7]);
        Assert.Equal(new List<int> { 2, 7, 2, 7, 2, 7, 30, 10 }, r.players[0]);
    }

    [Fact]
    public void StealMovesStocksAndSabotageOnlyTakes()
    {
        round r = Scenes.Game();
        // Stealing 3 takes each of row 1's stocks from 5 to 2 and adds 3 to each of row 0's, 7 to
        // 10.
        r.useCard(18, 3);
        Assert.Equal(new List<int> { 2, 2, 2, 2, 2, 2, 30, 10 }, r.players[1]);
        Assert.Equal(new List<int> { 2, 10, 2, 10, 2, 10, 30, 10 }, r.players[0]);
        // Sabotage of 10 against stocks of 2 leaves 0 after refresh and gives row 0 nothing.
        r.useCard(21, 10);
        r.refresh();
        Assert.Equal(new List<int> { 2, 0, 2, 0, 2, 0, 30, 10 }, r.players[1]);
        Assert.Equal(new List<int> { 2, 10, 2, 10, 2, 10, 30, 10 }, r.players[0]);
    }

    [Fact]
    public void DestroyEffectsTakeOneStockEach()
    {
        round r = Scenes.Game();
        // Id 28 hits stock 1 (5 less 8 ends at 0), id 29 hits stock 5 (5 - 2 = 3) and id 30 hits
        // stock 3 (5 - 3 = 2).
        r.useCard(28, 8);
        Assert.Equal(0, r.players[1][1]);
        r.useCard(29, 2);
        r.useCard(30, 3);
        Assert.Equal(new List<int> { 2, 0, 2, 2, 2, 3, 30, 10 }, r.players[1]);
    }

    [Fact]
    public void BetrayalMovesAllEightStats()
    {
        round r = Scenes.Game();
        // Each of row 1's eight stats drops by 1, and each of row 0's rises by 1.
        r.useCard(32, 1);
        Assert.Equal(new List<int> { 1, 4, 1, 4, 1, 4, 29, 9 }, r.players[1]);
        Assert.Equal(new List<int> { 3, 8, 3, 8, 3, 8, 31, 11 }, r.players[0]);
    }

    [Fact]
    public void CheckClampsGainsStocksCastleAndWall()
    {
        round r = Scenes.Game();
        r.players[0] = new List<int> { -1, 31, 6, -2, 9, -3, 50, 101 };
        r.players[1] = new List<int> { 7, -1, -1, 35, -1, 31, 99, -4 };
        // refresh clamps incomes to 0..5, stocks to 0..30 and the wall to 0..100, while castles of
        // 50 and 99 stay as they are and end no game.
        r.refresh();
        Assert.Equal(new List<int> { 0, 30, 5, 0, 5, 0, 50, 100 }, r.players[0]);
        Assert.Equal(new List<int> { 5, 0, 0, 30, 0, 30, 99, 0 }, r.players[1]);
        Assert.Equal("100", r.player1res[7].text);
        Assert.False(r.end);
    }

    [Theory]
    [InlineData(1, 0, -3.1f)]
    [InlineData(0, 120, -3.1f)]
    [InlineData(0, -5, 3.1f)]
    [InlineData(1, 100, 3.1f)]
    public void CastleAtZeroOrHundredEndsTheGameOnItsSide(int row, int castle, float x)
    {
        round r = Scenes.Game();
        // Row 1's castle at 0 or row 0's at 120 puts the win on the left at -3.1; row 0's at -5 or
        // row 1's at 100 puts it on the right at 3.1.
        r.players[row][6] = castle;
        r.refresh();
        Assert.True(r.end);
        Assert.True(r.win.activeSelf);
        Assert.Equal(new Vector3(x, -1.3f, 0), r.win.transform.position);
    }
}
