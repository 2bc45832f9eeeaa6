/*
 * Drives one card object. On Start it picks a random source and type and fills its visuals from
 * the data table in the chosen language. FixedUpdate then slides it to its slot in round.cards and
 * shows falses while the current player cannot pay. A left click that passes the checks pays the
 * cost from the matching stock, removes the card from the hand, applies its effect through
 * round.useCard and round.refresh, and marks it folded. A folded card flies to (1, 5.3), copies
 * its look onto the shared backgroundClose, imageClose and textClose objects, and destroys itself.
 */
using System;
using UnityEngine;

public class stats : MonoBehaviour
{
    data data;
    round round;
    public int source; //0 - 2
    public int type;
    public int price;
    public SpriteRenderer background;
    public TextMesh name;
    public SpriteRenderer icon;
    public TextMesh cost;
    public SpriteRenderer image;
    public TextMesh text;
    public GameObject hide;
    public GameObject falses;
    public SpriteRenderer backgroundClose;
    public SpriteRenderer imageClose;
    public TextMesh textClose;
    
    bool fold;

    void Start()
    {
        data = GameObject.Find("Scripts").GetComponent<data>();
        round = GameObject.Find("Scripts").GetComponent<round>();
        source = UnityEngine.Random.Range(0, 3);
        // Random.Range with ints excludes the upper bound, so source is 0, 1 or 2 and type is any
        // row of that source. A row holds the name at column language, cost at 2, text at 3 +
        // language, effect id at 5 and amount at 6. Language 0 or 1 therefore keeps name and text
        // clear of the cost column.
        type = UnityEngine.Random.Range(0, data.cards[source].Count);

        background.sprite = data.background[source];
        cost.text = data.cards[source][type][2].ToString();
        icon.sprite = data.icon[source];
        name.text = data.cards[source][type][round.language].ToString();
        image.sprite = data.images[source][type];
        text.text = data.cards[source][type][3+round.language].ToString();
    }

    void OnMouseDown()
    {
        // source 0, 1 and 2 map to stock index 1, 3 and 5 through source * 2 + 1. Clicks are
        // ignored once the card is played, after the game has ended, while paused, or when the
        // stock cannot cover the cost.
        if ((!fold) && (!round.end) && (Time.timeScale != 0) && (Input.GetMouseButtonDown(0))&& (round.players[Convert.ToInt32(round.play)][source * 2 + 1] >= (Int32)data.cards[source][type][2]))
        {
            fold = true;
            // The cost is taken before useCard, so the effect and refresh see the reduced stock.
            // Removing the card shifts later cards down one index, and their FixedUpdate slides
            // each one 1.7 left into the gap.
            round.players[Convert.ToInt32(round.play)][source * 2 + 1] -= (Int32)data.cards[source][type][2];
            round.cards.RemoveAt(round.cards.IndexOf(gameObject));
            round.useCard((Int32)data.cards[source][type][5], (Int32)data.cards[source][type][6]);
            round.refresh();
        }
    }

    void FixedUpdate()
    {
        // Moves at most 1 unit per physics step; on arrival the card shows itself in the
        // last-played display and is destroyed.
        if ((fold) && (transform.position != new Vector3(1f, 5.3f, 0))) { transform.position = Vector3.MoveTowards(transform.position, new Vector3(1f, 5.3f, 0), 1); }
        else if (fold)
        {
            backgroundClose = GameObject.Find("backgroundClose").GetComponent<SpriteRenderer>();
            imageClose = GameObject.Find("imageClose").GetComponent<SpriteRenderer>();
            textClose = GameObject.Find("textClose").GetComponent<TextMesh>();
            backgroundClose.sprite = background.sprite;
            imageClose.sprite = image.sprite;
            textClose.text = text.text;
            Destroy(gameObject);
        }
        // Slot x is -7.65 + 1.7 * index, from -7.65 for index 0 to 7.65 for index 9. hide is
        // turned off once the card sits in its slot. Cards of the hidden hand are inactive, so
        // they do not run this.
        if ((!fold) && (transform.position != new Vector3(-7.65f + 1.7f * round.cards.IndexOf(gameObject), -3.3f, 0))) { transform.position = Vector3.MoveTowards(transform.position, new Vector3(-7.65f+1.7f*round.cards.IndexOf(gameObject), -3.3f, 0), 1); }
        else if (!fold)
        {
            hide.SetActive(false);
        }
        if (round.players[Convert.ToInt32(round.play)][source * 2 + 1] < (Int32)data.cards[source][type][2])
        {
            falses.SetActive(true);
        }
        else
        {
            falses.SetActive(false);
        }
    }
}
