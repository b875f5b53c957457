/*
 * Shows the day number stored in the shared static counter ontrigger.mitmespaev. Before day 4 it
 * waits five seconds, reloads "mang" and increments the counter. On day 4 it clears three saved
 * PlayerPrefs keys, sets two ontrigger flags, hides the day text, shows manglabi, then returns to
 * "avascene" and resets the counter to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class surnudstseen : MonoBehaviour
{
    public Text paev;
    public Text manglabi;
    private bool loppAlanud;
    // Start is called before the first frame update
    void Start()
    {
        Enhance.IsInterstitialReady("default");
        manglabi.gameObject.SetActive(false);
        // On day 4 the ending in Update loads the start screen, not the next day.
        if (ontrigger.mitmespaev != 4)
        {
            StartCoroutine(surnuds());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ontrigger.mitmespaev == 4)
        {
            paev.gameObject.SetActive(false);
            PlayerPrefs.SetInt("kaspulkees", 0);
            PlayerPrefs.SetInt("lukkonpeal", 0);
            PlayerPrefs.SetInt("tuledpolevad", 0);
            ontrigger.kaspulkees = true;
            ontrigger.lukkonpeal = true;
            manglabi.gameObject.SetActive(true);
            // Update runs every frame, so without this flag a new lopp coroutine would start on
            // each frame.
            if (!loppAlanud)
            {
                loppAlanud = true;
                StartCoroutine(lopp());
            }
        }
        paev.text = "Day  " + ontrigger.mitmespaev;
    }
    IEnumerator surnuds()
    {   
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("mang", LoadSceneMode.Single);
        // LoadScene finishes on the next frame, so this increment still happens before the loaded
        // scene starts.
        ontrigger.mitmespaev++;
    }
    IEnumerator lopp()
    {
        Enhance.ShowInterstitialAd("default");
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("avascene");
        ontrigger.mitmespaev = 1;
    }
}
