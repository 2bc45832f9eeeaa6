// The start: plays the engine's part on the stand-in in stubs/. It builds the menu and game scenes,
// runs the frames and turns typed lines into the player's input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Builds the scene registry, loads the menu at index 0 and runs one frame so the menu's Start
    /// has run before the first screen is printed. Each later line goes through Read. A line it
    /// refuses prints the command list and skips the printout. The loop ends when input runs out
    /// and ReadLine gives null.
    /// </summary>
    public static void Main()
    {
        Scenes();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Read(line))
            {
                Console.WriteLine("commands: slider N, set, language on, language off, start, click N (0-9), space");
                continue;
            }
            Show();
        }
    }

    // the scenes by build index, as the build settings list them
    public static void Scenes()
    {
        // LoadScene clears Engine.objects and then calls the builder stored under its index, so
        // both builders have to be registered before the first load.
        SceneManager.scenes[0] = Menu;
        SceneManager.scenes[1] = Game;
    }

    static void Menu()
    {
        // The menu's fields are filled right after AddComponent and before any frame, so they are
        // already set when its Start first runs.
        menu m = new GameObject("Menu").AddComponent<menu>();
        m.text = new GameObject("Resolution").AddComponent<Text>();
        m.slider = new GameObject("Slider").AddComponent<Slider>();
        m.cz = new GameObject("Language").AddComponent<Toggle>();
        // One Text per entry of language[0], in that order, each starting with that entry's words,
        // so objects[i] lines up with entry i of a language row.
        for (int i = 0; i < m.language[0].Count; i++)
        {
            Text t = new GameObject("Text" + i).AddComponent<Text>();
            t.text = m.language[0][i];
            m.objects.Add(t);
        }
        // the slider starts at 1, with its label
        m.slider.value = 1;
        m.Sizes();
    }

    static void Game()
    {
        GameObject scripts = new GameObject("Scripts");
        scripts.AddComponent<data>();
        round r = scripts.AddComponent<round>();
        r.select = new GameObject("select");
        r.win = new GameObject("win");
        r.win.SetActive(false);
        r.castle = new List<GameObject> { new GameObject("castle1"), new GameObject("castle2") };
        r.wall = new List<GameObject> { new GameObject("wall1"), new GameObject("wall2") };
        // Both label arrays take their length from their own row, but the loop counts only row 0,
        // so the two rows must be the same length (eight in the tests).
        r.player1res = new TextMesh[r.players[0].Count];
        r.player2res = new TextMesh[r.players[1].Count];
        for (int i = 0; i < r.players[0].Count; i++)
        {
            r.player1res[i] = new GameObject("player1res" + i).AddComponent<TextMesh>();
            r.player2res[i] = new GameObject("player2res" + i).AddComponent<TextMesh>();
        }
        // These close-up parts are not handed to round; Show and the tests reach them through
        // GameObject.Find, so their names must stay as written.
        new GameObject("backgroundClose").AddComponent<SpriteRenderer>();
        new GameObject("imageClose").AddComponent<SpriteRenderer>();
        new GameObject("textClose").AddComponent<TextMesh>();
        r.cards = new List<GameObject>();
        r.cards1 = new List<GameObject>();
        r.cards2 = new List<GameObject>();
        // the card template is a prefab, kept out of the scene
        r.card = new GameObject("card");
        stats s = r.card.AddComponent<stats>();
        s.background = Part(r.card, "background").AddComponent<SpriteRenderer>();
        s.name = Part(r.card, "name").AddComponent<TextMesh>();
        s.icon = Part(r.card, "icon").AddComponent<SpriteRenderer>();
        s.cost = Part(r.card, "cost").AddComponent<TextMesh>();
        s.image = Part(r.card, "image").AddComponent<SpriteRenderer>();
        s.text = Part(r.card, "text").AddComponent<TextMesh>();
        s.hide = Part(r.card, "hide");
        s.falses = Part(r.card, "falses");
        // Prefab takes the template and its children out of Engine.objects, so it never gets Start
        // or Update and Find and Slot never see it; copies made by Instantiate do join the scene.
        Engine.Prefab(r.card);
    }

    // a child object of the card
    static GameObject Part(GameObject card, string name)
    {
        GameObject g = new GameObject(name);
        // The parent lists the part among the card's children, which Instantiate copies and Prefab
        // removes along with the card.
        g.transform.parent = card.transform;
        return g;
    }

    /// <summary>
    /// Turns one typed line into input, as the menu's controls, the mouse and the keyboard give it,
    /// then runs frames until moving cards have arrived. False when the line can't be read here.
    /// </summary>
    public static bool Read(string line)
    {
        // Empty entries are dropped, so extra spaces between or around words don't matter.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n = 0;
        // A number needs exactly two words with an integer second: "click 3" gives n = 3, while
        // "click x" or "click 3 4" leave number false and the line is refused.
        bool number = (words.Length == 2) && int.TryParse(words[1], out n);
        // Find sees only active objects in the scene, so menu commands apply while the menu is
        // loaded and click and space only once it is gone.
        GameObject shown = GameObject.Find("Menu");
        menu m = shown == null ? null : shown.GetComponent<menu>();
        if ((m != null) && number && (words[0] == "slider"))
        {
            m.slider.value = n;
            m.Sizes();
        }
        else if ((m != null) && (line.Trim() == "set"))
        {
            m.Set();
        }
        else if ((m != null) && (words.Length == 2) && (words[0] == "language") && ((words[1] == "on") || (words[1] == "off")))
        {
            m.cz.isOn = words[1] == "on";
            m.changeLanguage();
        }
        else if ((m != null) && (line.Trim() == "start"))
        {
            m.Move();
        }
        else if ((m == null) && number && (words[0] == "click"))
        {
            // Slot gives null when no shown card sits exactly at that slot; Frame then sends no
            // OnMouseDown, but the line still counts as read and the frames still run.
            Engine.Click(Slot(n));
        }
        else if ((m == null) && (line.Trim() == "space"))
        {
            Engine.Press(KeyCode.Space);
        }
        else
        {
            return false;
        }
        // The key and the click hold for the first of these frames only, since Frame clears them;
        // the rest let moving cards settle, and in the tests a drawn card reaches its slot within
        // twenty frames.
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame();
        }
        return true;
    }

    // the shown card at slot n from the left
    static GameObject Slot(int n)
    {
        foreach (GameObject g in Engine.objects)
        {
            // Slot n sits at x = -7.65 + 1.7n on y = -3.3, so slot 0 is at -7.65 and slot 9 at
            // 7.65; the match is exact, so a card still on its way fits no slot.
            if ((g.GetComponent<stats>() != null) && g.activeSelf && (g.transform.position == new Vector3(-7.65f + 1.7f * n, -3.3f, 0)))
            {
                return g;
            }
        }
        return null;
    }

    // what the screen shows
    static void Show()
    {
        GameObject shown = GameObject.Find("Menu");
        if (shown != null)
        {
            menu m = shown.GetComponent<menu>();
            Console.WriteLine("resolution: " + m.text.text + ", screen " + Screen.width + "x" + Screen.height);
            List<string> texts = new List<string>();
            foreach (Text t in m.objects)
            {
                texts.Add(t.text);
            }
            Console.WriteLine("texts: " + string.Join(" | ", texts));
            return;
        }
        round r = GameObject.Find("Scripts").GetComponent<round>();
        Console.WriteLine("select: " + Side(r.select));
        Console.WriteLine("player1res: " + Labels(r.player1res));
        Console.WriteLine("player2res: " + Labels(r.player2res));
        Console.WriteLine("castle y: " + r.castle[0].transform.localPosition.y + " " + r.castle[1].transform.localPosition.y
            + ", wall y: " + r.wall[0].transform.localPosition.y + " " + r.wall[1].transform.localPosition.y);
        for (int i = 0; i < r.cards.Count; i++)
        {
            stats s = r.cards[i].GetComponent<stats>();
            Console.WriteLine("  " + i + ": " + Flat(s.name.text) + ", cost " + s.cost.text + ", " + Flat(s.text.text)
                + ", sprites " + s.background.sprite.name + " " + s.icon.sprite.name + " " + s.image.sprite.name
                + (s.falses.activeSelf ? ", can't afford" : ""));
        }
        SpriteRenderer image = GameObject.Find("imageClose").GetComponent<SpriteRenderer>();
        Console.WriteLine("closeup: " + Flat(GameObject.Find("textClose").GetComponent<TextMesh>().text)
            + (image.sprite == null ? "" : ", image " + image.sprite.name));
        Console.WriteLine("win: " + (r.win.activeSelf ? Side(r.win) : "hidden"));
    }

    static string Side(GameObject g)
    {
        // An x of exactly 0 counts as right.
        return g.transform.position.x < 0 ? "left" : "right";
    }

    static string Labels(TextMesh[] labels)
    {
        List<string> texts = new List<string>();
        foreach (TextMesh t in labels)
        {
            texts.Add(t.text);
        }
        return string.Join(" ", texts);
    }

    static string Flat(string text)
    {
        // Newlines become spaces so each card stays on one printed line; null prints as nothing.
        return text == null ? "" : text.Replace("\n", " ");
    }
}
