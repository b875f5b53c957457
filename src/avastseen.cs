/*
 * Runs a two-press start button. A press while the label reads "START" calls
 * Enhance.ShowInterstitialAd, then a coroutine relabels it "PLAY" after 0.3 s. A press on "PLAY"
 * loads the "opetustseen" scene. The label text is the only state that picks the branch. Start
 * also resets hardscene.midavajutab to 0, and every frame sets ontrigger.mitmespaev to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class avastseen : MonoBehaviour
{
    public Button mangu;
    void Start()
    {
        hardscene.midavajutab = 0;

        Enhance.IsInterstitialReady();

        mangu.onClick.AddListener(mangus);
        mangu.GetComponentInChildren<Text>().text = "START";
    }
    void Update()
    {
        ontrigger.mitmespaev = 1;
        
    }
    private void mangus()
    {
        // The exact label strings act as the state, so any change to the texts set in Start or the
        // coroutines must be made in all places together.
        if (mangu.GetComponentInChildren<Text>().text == "START")
        {
            Enhance.ShowInterstitialAd();
            StartCoroutine(muudateksti());
        }
        else if (mangu.GetComponentInChildren<Text>().text == "PLAY")
        {
            SceneManager.LoadScene("opetustseen");
            StartCoroutine(lahebmangu());
        }
    }
    IEnumerator muudateksti()
    {
        yield return new WaitForSeconds(0.3f);
        mangu.GetComponentInChildren<Text>().text = "PLAY";
    }
    IEnumerator lahebmangu()
    {
        yield return new WaitForSeconds(0.2f);
        mangu.GetComponentInChildren<Text>().text = "START";
    }
}
