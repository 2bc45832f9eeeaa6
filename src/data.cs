/*
 * Holds the game's shared data: background sprites, card icons and three sets of class images, all
 * loaded from Resources folders when Start runs, plus a static table of every card. The card table
 * is static and built when the class loads, so other code can read it through the class without a
 * scene instance and before Start. The sprite lists are instance fields and stay empty until Start
 * replaces them. The table has three groups of cards (11, 12 and 11 entries), and card numbers run
 * from 1 to 34 across them in order.
 */
using System.Collections.Generic;
using UnityEngine;

// zde se ukladaji data hry (obrazky a vsechny karty)
public class data : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by every Sprite found under a Resources folder named Backgrounds; until
    /// then it is the empty list created here.
    /// </summary>
    public List<Sprite> background = new List<Sprite>();            // pozadi
    /// <summary>
    /// Replaced in Start by the Sprites under Resources/Icons; empty before that.
    /// </summary>
    public List<Sprite> icon = new List<Sprite>();                  // ikony karet
    /// <summary>
    /// Replaced in Start by three inner lists in the order Class1, Class2, Class3; before Start the
    /// outer list is empty, so any index throws ArgumentOutOfRangeException.
    /// </summary>
    public List<List<Sprite>> images = new List<List<Sprite>>();    // 3 obrazky jako tridy
    /// <summary>
    /// The outer index picks a group: 0 holds cards numbered 1 to 11, 1 holds 12 to 23 and 2 holds
    /// 24 to 34, so cards[1][0] is the card numbered 12. Each entry has seven items in the order
    /// listed below, so index 2 is the value, index 5 the card number and index 6 the effect value.
    /// The numbers are boxed ints inside object, so a reader must cast, as in (int)cards[0][0][2],
    /// which gives 2. The effect value does not always repeat the description; "Rezervy" stores 0
    /// while its text shows +10 and -5.
    /// </summary>
    public static List<List<List<object>>> cards = new List<List<List<object>>>()   // karty
                                                                    /*
                                                                     * 1.) Ceske jmeno karet
                                                                     * 2.) Anglicky jmeno karet 
                                                                     * 3.) Hodnota karet
                                                                     * 4.) Popis karet v cestine 
                                                                     * 5.) Popis karet v anglictine
                                                                     * 6.) Cislo karty
                                                                     * 7.) Hodnota efektu karty
                                                                         */
                                                                    {new List<List<object>>{ new List<object>{"Prkno","Plank",2,"Výstavba\n hradu +1","Build castle +1", 1,1 },
                                                                     new List<object>{"Krabice","Crate",5,"Výstavba\n hradu +5","Build castle +5", 2,5},
                                                                     new List<object>{"Bedna","box",10,"Výstavba\n hradu +10","Build castle +10", 3,10},
                                                                     new List<object>{"Kovadlina","Anvil",20,"Výstavba\n hradu +20","Build castle +20", 4,20},
                                                                     new List<object>{"Základy","Groundwork",1,"Výstavba\n zed +1","Build\nwall +1 ", 5,1},
                                                                     new List<object>{"Zídka","Wall",5,"Výstavba\n zed +5","Build\nwall +5", 6,5},
                                                                     new List<object>{"Hrabda","Castle wall",12,"Výstavba\n zed +10","\nwall +10", 7,10},
                                                                     new List<object>{"Dělník","Labore",10,"Delníci +1","Workers +1", 8,1},
                                                                     new List<object>{"Pauza","Break",6,"Dober si 1","Draw a card", 9,1},
                                                                     new List<object>{"Rezervy","Reserve",5,"+10 hrad\n-5 hradba","+10 castle\n-5 wall", 10,0},
                                                                     new List<object>{"Horník","Miner",3,"Krystaly +7","Crystals +7", 11,7}},
                                                                     
                                                                     new List<List<object>>{new List<object>{"Balón","Ball",2,"Útok -2","Attack -2", 12,2},
                                                                     new List<object>{"Snehová\nkoule","Snowball",4,"Útok -5","Attack -5", 13,5},
                                                                     new List<object>{"Koule\nenergie","Ball of energy",6,"Útok -4\ndo Hradu","Attack -4\nto castle", 14,4},
                                                                     new List<object>{"Papírové\nletadlo","Paper plane",12,"Útok -10","Attack -10", 15,10},
                                                                     new List<object>{"Fugu","Puffer\nfish",15,"Útok -10\ndo Hradu","Attack -10\nto castle", 16,10},
                                                                     new List<object>{"Obrí\nslepice","Giant\nchicken",25,"Útok -20","Attack -20", 17,20},
                                                                     new List<object>{"Zlodejícek","Pickpocket",3,"Krást\n3 suroviny","Steal\n3 resources", 18,3},
                                                                     new List<object>{"Zlodej","Thief",8,"Krást\n8 surovin","Steal\n5 resources", 19,8},
                                                                     new List<object>{"Lupic","Burgral",12,"Krást\n12 surovin","Steal\n12 resources", 20,12},
                                                                     new List<object>{"Sabotér","Saboteur",10,"Sabotáz\n-10 surovin","Sabotage\n-10 resources", 21,10},
                                                                     new List<object>{"Voják","Soldier",10,"Vojáci +1","Soldiers +1", 22,1},
                                                                     new List<object>{"Zásoby","Supplies",5,"Dobrat si\n2 karty","Draw\n2 cards", 23,2} },
                                                                     
                                                                     new List<List<object>>{new List<object>{"Totem","Totem",20,"Výstavba\nhrad +10","Build\ncastle +10", 24,10},
                                                                     new List<object>{"Delová\nkoule","Cannonball",30,"Útok -20","Attack -20", 25,20},
                                                                     new List<object>{"Vycaruj\ncihly","Conjure\nbricks",3,"Cihly +7","Bricks +7", 26,7},
                                                                     new List<object>{"Vycaruj\nzbrane","Conjure\nWeapons",3,"Zbrane +7","Weapons +7", 27,7},
                                                                     new List<object>{"Znic\ncihly","Desroy\nbricks",5,"Znicit\ncihly -5","Destroy\nbricks -5", 28,5},
                                                                     new List<object>{"Znic\nkrystaly","Destroy\nCristals",5,"Znicit\nkrystaly -5","Destroy\ncrystals -5", 29,5},
                                                                     new List<object>{"Znic\nzbrane","Destroy\nweapons",5,"Znicit\nzbrane -5","Destroy\nweapons -5", 30,5},
                                                                     new List<object>{"Saman","Shaman",10,"Mágové +1","Shamans +1", 31,1},
                                                                     new List<object>{"Zrada","Betrayall",35,"Ukradnout\nvse -1","Everything -1", 32,1},
                                                                     new List<object>{"Jablko","Apple",10,"Dobrat si\n3 karty","Draw\n3 cards", 33,3},
                                                                     new List<object>{"Ozivení","Revive",20,"Dobrat si\n5 karet","Draw\n5 cards", 34,5}}};

    /// <summary>
    /// Unity calls Start once, before this component's first Update. The lists are assigned as new
    /// objects, so code that kept a reference to an old list before Start still sees the empty one.
    /// </summary>
    private void Start()
    {
        // nacita obrazky ze slozky Resources/
        background = new List<Sprite>(Resources.LoadAll<Sprite>("Backgrounds"));
        icon = new List<Sprite>(Resources.LoadAll<Sprite>("Icons"));
        // Each LoadAll array is wrapped in its own List<Sprite>, and the array of those three
        // lists is wrapped in the outer list, so images[0], images[1] and images[2] come from
        // Class1, Class2 and Class3.
        images = new List<List<Sprite>>(new List<Sprite>[]{ new List<Sprite>(Resources.LoadAll<Sprite>("Class1")),
                                                          new List<Sprite>(Resources.LoadAll<Sprite>("Class2")),
                                                          new List<Sprite>(Resources.LoadAll<Sprite>("Class3")) });
    }
}
