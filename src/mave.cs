/*
 * Moves a text along negative z at 500 units per second. Meanwhile a coroutine waits 1.5 s, plays
 * the audio, waits 3 s more and loads "avascene", about 4.5 s after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mave : MonoBehaviour
{
    public Text maves;
    public AudioSource mavsi;
    void Start()
    {
        Enhance.ServiceTermsOptOut();
        StartCoroutine(mavesi());
    }
    void Update()
    {
        // Scaling by deltaTime keeps the speed frame-rate independent, for example about 8.3 units
        // per frame at 60 fps.
        maves.gameObject.transform.position += new Vector3(0, 0, -500 * Time.deltaTime);
    }

    IEnumerator mavesi()
    {
        yield return new WaitForSeconds(1.5f);
        mavsi.Play();
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("avascene");
    }
}
