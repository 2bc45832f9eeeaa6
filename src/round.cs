/*
 * Runs a two-player card turn loop. It keeps each player's eight counters in players, holds two
 * hands of card objects and swaps which one is shown. Card objects call useCard and then refresh
 * when played, and Space calls switchPlayers. switchPlayers flips play, swaps the hands, adds
 * indices 0, 2 and 4 to 1, 3 and 5 for the incoming player, deals one card and refreshes the
 * labels. refresh runs check, which clamps every counter and shows win when an index 6 reaches 0
 * or 100. FixedUpdate sets the castle and wall heights from indices 6 and 7, and NewGame rebuilds
 * the opening state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class round : MonoBehaviour
{
    /// <summary>
    /// Selects the current player: Convert.ToInt32(play) gives 1 when true and 0 when false, so
    /// true means players[1] acts and players[0] is the opponent. Start flips it once, so with the
    /// default true the first turn belongs to players[0].
    /// </summary>
    public bool play = true;
    public GameObject select;
    public GameObject card;
    /// <summary>
    /// Always the hand that is shown and played from. switchPlayers makes it the same list object
    /// as cards1 while play is true, or cards2 while play is false, and keeps the other hand in the
    /// remaining field. stats cards take their slot from their index in this list.
    /// </summary>
    public List<GameObject> cards;
    public List<GameObject> cards1;
    public List<GameObject> cards2;
    public GameObject win;
    public bool end;
    public List<GameObject> castle;
    public List<GameObject> wall;
    /// <summary>
    /// Two rows of eight counters. Indices 0, 2 and 4 are added to 1, 3 and 5 on the owner's turn
    /// and are capped at 5. Indices 1, 3 and 5 pay card costs and are capped at 30. Indices 6 and 7
    /// range from 0 to 100 and set the castle and wall heights, and index 6 decides the game.
    /// </summary>
    public List<List<int>> players = new List<List<int>> { new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 }, new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 } };
    public TextMesh[] player1res;
    public TextMesh[] player2res;
    /// <summary>
    /// Read from PlayerPrefs under key saveString, giving 0 when unset, and used by stats as a
    /// column offset into the card table.
    /// </summary>
    public int language;

    void Start()
    {
        language = PlayerPrefs.GetInt("saveString");
        // Deals ten cards into two lists at once: cards2 when play is true or cards1 when false,
        // plus cards, so both hands start full. Slot x runs from -7.65 to 7.65 in steps of 1.7.
        // All start hidden, and switchPlayers below reveals only the incoming hand.
        for (int i = 1; i <= 10; ++i)
        {
            if (play)
            {
                cards2.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards2.Count), -3.3f, 0), Quaternion.identity));
                cards.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards.Count), -3.3f, 0), Quaternion.identity));
            }
            else
            {
                cards1.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards1.Count), -3.3f, 0), Quaternion.identity));
                cards.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards.Count), -3.3f, 0), Quaternion.identity));
            }
        }
        foreach (GameObject h in cards)
        {
            h.SetActive(false);
        }
        foreach (GameObject h in cards1)
        {
            h.SetActive(false);
        }
        foreach (GameObject h in cards2)
        {
            h.SetActive(false);
        }
        switchPlayers();
    }

    public void switchPlayers()
    {
        play = !play;
        foreach (GameObject g in cards)
        {
            g.SetActive(false);
        }
        // After the flip, the hand that was shown is stored under the outgoing player's field and
        // cards is pointed at the incoming player's list. So cards1 holds the hand for play true
        // and cards2 the one for play false. The select marker moves to x 6.3 or -6.3.
        if (play)
        {
            cards2 = cards;
            cards = cards1;
            select.transform.position = new Vector3(6.3f, 4.4f, 0);
        }
        else
        {
            cards1 = cards;
            cards = cards2;
            select.transform.position = new Vector3(-6.3f, 4.4f, 0);
        }
        foreach (GameObject g in cards)
        {
            g.SetActive(true);
        }
        // Only the incoming player gains. For example, the opening row [2,5,2,5,2,5,30,10] raises
        // the stocks at 1, 3 and 5 to 7. Values may pass 30 here until refresh clamps them.
        players[Convert.ToInt32(play)][1] += players[Convert.ToInt32(play)][0];
        players[Convert.ToInt32(play)][3] += players[Convert.ToInt32(play)][2];
        players[Convert.ToInt32(play)][5] += players[Convert.ToInt32(play)][4];
        // Deals one card into the incoming hand, skipped when it already holds ten.
        addCard();
        refresh();
    }

    public void refresh()
    {
        // Clamping and the win check run before the labels are written, so the text shows only
        // in-range numbers. player1res and player2res need at least eight entries, one per
        // counter.
        check();
        for (int i = 0; i < players[0].Count; ++i)
        {
            player1res[i].text = players[0][i].ToString();
            player2res[i].text = players[1][i].ToString();
        }
    }

    public void addCard()
    {
        if (cards.Count < 10)
        {
            // New cards spawn at (-1, 5.3), and their stats script slides them to the slot
            // matching their index in cards. Each card picks its own random kind in its Start.
            cards.Add(Instantiate(card, new Vector3(-1, 5.3f, 0), Quaternion.identity));
        }
    }

    public void useCard(int id, int amount)
    {
        // Chooses by id whether to change the current row (play) or the opponent's (!play), with
        // amount taken from the card data. An unlisted id changes nothing apart from the wall
        // carry-over below.
        switch (id)
        {
            case 1:
                players[Convert.ToInt32(play)][6] += amount;
                break;
            case 2:
                players[Convert.ToInt32(play)][6] += amount;
                break;
            case 3:
                players[Convert.ToInt32(play)][6] += amount;
                break;
            case 4:
                players[Convert.ToInt32(play)][6] += amount;
                break;
            case 5:
                players[Convert.ToInt32(play)][7] += amount;
                break;
            case 6:
                players[Convert.ToInt32(play)][7] += amount;
                break;
            case 7:
                players[Convert.ToInt32(play)][7] += amount;
                break;
            case 8:
                players[Convert.ToInt32(play)][0]+=amount;
                break;
            case 9:
                // Draws amount cards one at a time, and each draw is skipped once the hand holds
                // ten.
                for (int j = 0; j < amount; ++j) { addCard(); }
                break;
            case 10:
                // Ignores amount: it always adds 10 to the current player's index 6 and takes 5
                // from their own index 7.
                players[Convert.ToInt32(play)][6] += 10;
                players[Convert.ToInt32(play)][7] += -5;
                break;
            case 11:
                players[Convert.ToInt32(play)][5] += amount;
                break;
            case 12:
                players[Convert.ToInt32(!play)][7] -= amount;
                break;
            case 13:
                players[Convert.ToInt32(!play)][7] -= amount;
                break;
            case 14:
                players[Convert.ToInt32(!play)][6] -= amount;
                break;
            case 15:
                players[Convert.ToInt32(!play)][7] -= amount;
                break;
            case 16:
                players[Convert.ToInt32(!play)][6] -= amount;
                break;
            case 17:
                players[Convert.ToInt32(!play)][7] -= amount;
                break;
            case 18:
                players[Convert.ToInt32(!play)][1] -= amount;
                players[Convert.ToInt32(!play)][3] -= amount;
                players[Convert.ToInt32(!play)][5] -= amount;
                // Moves amount from each of the opponent's stocks at 1, 3 and 5 to the current
                // player's. The opponent may drop below zero until check clamps, so the gain is
                // not limited by what they held. Cases 19 and 20 do the same, and 21 only takes.
                players[Convert.ToInt32(play)][1] += amount;
                players[Convert.ToInt32(play)][3] += amount;
                players[Convert.ToInt32(play)][5] += amount;
                break;
            case 19:
                players[Convert.ToInt32(!play)][1] -= amount;
                players[Convert.ToInt32(!play)][3] -= amount;
                players[Convert.ToInt32(!play)][5] -= amount;
                players[Convert.ToInt32(play)][1] += amount;
                players[Convert.ToInt32(play)][3] += amount;
                players[Convert.ToInt32(play)][5] += amount;
                break;
            case 20:
                players[Convert.ToInt32(!play)][1] -= amount;
                players[Convert.ToInt32(!play)][3] -= amount;
                players[Convert.ToInt32(!play)][5] -= amount;
                players[Convert.ToInt32(play)][1] += amount;
                players[Convert.ToInt32(play)][3] += amount;
                players[Convert.ToInt32(play)][5] += amount;
                break;
            case 21:
                players[Convert.ToInt32(!play)][1] -= amount;
                players[Convert.ToInt32(!play)][3] -= amount;
                players[Convert.ToInt32(!play)][5] -= amount;
                break;
            case 22:
                players[Convert.ToInt32(play)][2] += amount;
                break;
            case 23:
                for (int j = 0; j < amount; ++j) { addCard(); }
                break;
            case 24:
                players[Convert.ToInt32(play)][6] += amount;
                break;
            case 25:
                players[Convert.ToInt32(!play)][7] -= amount;
                break;
            case 26:
                players[Convert.ToInt32(play)][1] += amount;
                break;
            case 27:
                players[Convert.ToInt32(play)][3] += amount;
                break;
            case 28:
                // Clamps the opponent's index 1 at 0 straight away; check would also do this later
                // in refresh.
                players[Convert.ToInt32(!play)][1] -= amount;
                if (players[Convert.ToInt32(!play)][1] < 0)
                {
                    players[Convert.ToInt32(!play)][1] = 0;
                }
                break;
            case 29:
                players[Convert.ToInt32(!play)][5] -= amount;
                if (players[Convert.ToInt32(!play)][1] < 0)
                {
                    players[Convert.ToInt32(!play)][1] = 0;
                }
                break;
            case 30:
                players[Convert.ToInt32(!play)][3] -= amount;
                if (players[Convert.ToInt32(!play)][1] < 0)
                {
                    players[Convert.ToInt32(!play)][1] = 0;
                }
                break;
            case 31:
                players[Convert.ToInt32(play)][4] += amount;
                break;
            case 32:
                // Transfers amount from every one of the opponent's eight counters to the current
                // player's. check then caps both rows, so any gain over a cap is lost.
                players[Convert.ToInt32(!play)][0] -= amount;
                players[Convert.ToInt32(!play)][1] -= amount;
                players[Convert.ToInt32(!play)][2] -= amount;
                players[Convert.ToInt32(!play)][3] -= amount;
                players[Convert.ToInt32(!play)][4] -= amount;
                players[Convert.ToInt32(!play)][5] -= amount;
                players[Convert.ToInt32(!play)][6] -= amount;
                players[Convert.ToInt32(!play)][7] -= amount;
                players[Convert.ToInt32(play)][0] += amount;
                players[Convert.ToInt32(play)][1] += amount;
                players[Convert.ToInt32(play)][2] += amount;
                players[Convert.ToInt32(play)][3] += amount;
                players[Convert.ToInt32(play)][4] += amount;
                players[Convert.ToInt32(play)][5] += amount;
                players[Convert.ToInt32(play)][6] += amount;
                players[Convert.ToInt32(play)][7] += amount;
                break;
            case 33:
                for (int j = 0; j < amount; ++j) { addCard(); }
                break;
            case 34:
                for (int j = 0; j < amount; ++j) { addCard(); }
                break;
        }
        // Damage left over past index 7 spills onto that row's index 6. For example, 3 hit for 8
        // becomes -5, so 30 drops to 25, and check later lifts index 7 back to 0. Both rows are
        // tested because case 10 can push the current player's own index 7 below zero.
        if (players[0][7] < 0)
        {
            players[0][6] += players[0][7];
        }
        if (players[1][7] < 0)
        {
            players[1][6] += players[1][7];
        }
    }

    void check()
    {
        // Limits per row: 0 to 5 for indices 0, 2 and 4, 0 to 30 for 1, 3 and 5, and 0 to 100 for
        // 6 and 7.
        for (int i = 0; i < 2; ++i)
        {
            if (players[i][0] < 0)
            {
                players[i][0] = 0;
            }
            if (players[i][0] > 5)
            {
                players[i][0] = 5;
            }
            if (players[i][1] < 0)
            {
                players[i][1] = 0;
            }
            if (players[i][1] > 30)
            {
                players[i][1] = 30;
            }
            if (players[i][2] < 0)
            {
                players[i][2] = 0;
            }
            if (players[i][2] > 5)
            {
                players[i][2] = 5;
            }
            if (players[i][3] < 0)
            {
                players[i][3] = 0;
            }
            if (players[i][3] > 30)
            {
                players[i][3] = 30;
            }
            if (players[i][4] < 0)
            {
                players[i][4] = 0;
            }
            if (players[i][4] > 5)
            {
                players[i][4] = 5;
            }
            if (players[i][5] < 0)
            {
                players[i][5] = 0;
            }
            if (players[i][5] > 30)
            {
                players[i][5] = 30;
            }
            if (players[i][6] < 0)
            {
                players[i][6] = 0;
            }
            if (players[i][6] > 100)
            {
                players[i][6] = 100;
            }
            if (players[i][7] < 0)
            {
                players[i][7] = 0;
            }
            if (players[i][7] > 100)
            {
                players[i][7] = 100;
            }
            // The win test reads both rows, so it gives the same result on each of the two passes.
            // Row 1's index 6 at 0 or row 0's at 100 shows win at x -3.1, and the reverse shows it
            // at 3.1; if both hold, the second placement stands. Setting end blocks card clicks
            // and makes the next Space start a new game.
            if ((players[1][6] == 0) || (players[0][6] == 100))
            {
                end = true;
                win.transform.position = new Vector3(-3.1f, -1.3f, 0);
                win.SetActive(true);
            }
            if ((players[0][6] == 0) || (players[1][6] == 100))
            {
                end = true;
                win.transform.position = new Vector3(3.1f, -1.3f, 0);
                win.SetActive(true);
            }
        }

    }

    void Update()
    {
        // Ignored while paused. If the game is running, Space ends the turn; if it is already
        // over, end is cleared and NewGame runs. Both tests run on one press, so a switch that
        // leaves end set starts a new game at once.
        if ((Time.timeScale != 0) && Input.GetKeyDown(KeyCode.Space)) { if (!end) { switchPlayers(); } if (end) { end = false; NewGame(); } }

    }

    void FixedUpdate()
    {
        // y = -4.675 - 0.04685 * (100 - value). At 100 the object sits at -4.675, at 30 at about
        // -7.95 and at 0 at -9.36, so lower values sink it. Row 0 draws at x 4 and 6, and row 1 at
        // -4 and -6.
        castle[0].transform.localPosition = new Vector3(4, -4.675f + -0.04685f * (100 - players[0][6]), 0);
        castle[1].transform.localPosition = new Vector3(-4, -4.675f + -0.04685f * (100 - players[1][6]), 0);
        wall[0].transform.localPosition = new Vector3(6, -4.675f + -0.04685f * (100 - players[0][7]), 0);
        wall[1].transform.localPosition = new Vector3(-6, -4.675f + -0.04685f * (100 - players[1][7]), 0);
    }

    public void NewGame()
    {
        // cards is the same list as cards1 or cards2, so its objects are passed to Destroy twice.
        // The lists are then replaced rather than cleared.
        foreach (GameObject g in cards) { Destroy(g); }
        foreach (GameObject g in cards1) { Destroy(g); }
        foreach (GameObject g in cards2) { Destroy(g); }
        cards = new List<GameObject>();
        cards1 = new List<GameObject>();
        cards2 = new List<GameObject>();
        // Restores the opening counters but not play, so the deal below and the following flip
        // continue from whoever was current.
        players = new List<List<int>> { new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 }, new List<int> { 2, 5, 2, 5, 2, 5, 30, 10 } };
        win.SetActive(false);
        for (int i = 1; i <= 10; ++i)
        {
            if (play)
            {
                cards2.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards2.Count), -3.3f, 0), Quaternion.identity));
                cards.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards.Count), -3.3f, 0), Quaternion.identity));
            }
            else
            {
                cards1.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards1.Count), -3.3f, 0), Quaternion.identity));
                cards.Add(Instantiate(card, new Vector3(-7.65f + 1.7f * (cards.Count), -3.3f, 0), Quaternion.identity));
            }
        }
        foreach (GameObject h in cards)
        {
            h.SetActive(false);
        }
        foreach (GameObject h in cards1)
        {
            h.SetActive(false);
        }
        foreach (GameObject h in cards2)
        {
            h.SetActive(false);
        }
        switchPlayers();
    }
}
