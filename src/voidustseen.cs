using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class voidustseen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(lolo());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Holds this screen four seconds, then replaces all loaded scenes with avascene.
    /// </summary>
    IEnumerator lolo()
    {
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("avascene", LoadSceneMode.Single);
    }
}
