/*
 * Drives the menu scene. A slider picks one of three windowed resolutions: Sizes shows the choice
 * in a label and Set applies it. A toggle picks the language: changeLanguage rewrites every Text
 * in objects from the matching row of language. Move saves the toggle as 0 or 1 in PlayerPrefs and
 * then loads the next scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// skript pro scenu menu
public class menu : MonoBehaviour
{
    public Text text;  // text pro rozliseni
    public Slider slider;  // slider kterym se meni rozliseni
    /// <summary>
    /// Row 0 is Czech and row 1 is English, with 11 strings each in the order listed below; the row
    /// is chosen by the language toggle converted to 0 or 1.
    /// </summary>
    public List<List<string>> language = new List<List<string>>() // list textu kterry se meni na daném jazyce (cestina prvni rada a anglictina druha)
                                                                   /*
                                                                    * 1.) Kdo zacina
                                                                    * 2.) Modrá
                                                                    * 3.) Cervená 
                                                                    * 4.) Typ hry
                                                                    * 5.) 2 hráci
                                                                    * 6.) UI
                                                                    * 7.) Jazyk
                                                                    * 8.) Anglictina
                                                                    * 9.) Cestina
                                                                    * 10.) Rozliseni
                                                                    * 11.) Nastavit
                                                                     */
                                                                   {new List<string>{  "Kdo zacíná", "Modrá", "Cervená", 
                                                                                       "Typ hry", "2 Hráci","UI", 
                                                                                       "Jazyk:","Anglictina","Cestina",
                                                                                       "Rozlisení:","Nastavit"},
                                                                    new List<string>{"Who starts:","Blue","Red",
                                                                                     "Game type:","2 Players","AI",
                                                                                     "Language:","English","Czech",
                                                                                     "Resolution:","Set"}
                };
    /// <summary>
    /// objects[i] always receives language[row][i], so this list must follow the same order and
    /// hold at most 11 entries, or changeLanguage throws.
    /// </summary>
    public List<Text> objects = new List<Text>();  // kazda u jednoho listu jazyka --> je tady pro rychleji nez hledat pri zmene jazyka
    /// <summary>
    /// When isOn is false, row 0 (Czech) is used; when it is true, row 1 (English) is used.
    /// </summary>
    public Toggle cz; // prepinac jazyka

    /// <summary>
    /// Only the exact values 1, 2 and 3 change the label. Any other slider value leaves the
    /// previous text in place.
    /// </summary>
    public void Sizes()  // text rozliseni
    {
        if (slider.value == 1)
        {
            text.text = "848x480 Windowed";
        }
        if (slider.value == 2)
        {
            text.text = "1280x720 Windowed";
        }
        if (slider.value == 3)
        {
            text.text = "1920x1080 Windowed";
        }
    }

    /// <summary>
    /// Slider values other than 1, 2 and 3 make no call, so the resolution stays as it is.
    /// </summary>
    public void Set()  // nastaveni rozliseni
    {
        if (slider.value == 1)
        {
            // The false argument means windowed rather than fullscreen, which matches the labels
            // Sizes shows.
            Screen.SetResolution(848, 480, false);
        }
        if (slider.value == 2)
        {
            Screen.SetResolution(1280, 720, false);
        }
        if (slider.value == 3)
        {
            Screen.SetResolution(1920, 1080, false);
        }
    }

    public void Move() // zmena scenu + ulozeni nastaveni
    {
        // Stores 1 when the toggle is on and 0 when it is off under the key "saveString". This is
        // the same value changeLanguage uses as the row index.
        PlayerPrefs.SetInt("saveString", Convert.ToInt32(cz.isOn));
        // Loads the scene at build index 1 in place of the current one.
        SceneManager.LoadScene(1);
    }

    public void changeLanguage() // zmena jazyka
    {
        for (int i = 0; i < objects.Count; i++)
        {
            // For example, with the toggle on and i = 0, the first Text becomes "Who starts:".
            objects[i].text = language[Convert.ToInt32(cz.isOn)][i];
        }
    }
}
