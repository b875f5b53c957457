using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class voidustseen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(lahebalgusse());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Holds this screen four seconds, then replaces all loaded scenes with avascene.
    /// </summary>
    IEnumerator lahebalgusse()
    {
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("avascene", LoadSceneMode.Single);
    }
}
