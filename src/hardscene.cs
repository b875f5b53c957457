/*
 * Three buttons store 1, 2 or 3 in the static midavajutab and then load the "surnud" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class hardscene : MonoBehaviour
{
    /// <summary>
    /// Being static, the value outlives the scene load, and avastseen sets it back to 0.
    /// </summary>
    public static int midavajutab;
    public Button easy;
    public Button medium;
    public Button hard;
    void Start()
    {
        hard.onClick.AddListener(hardclick);
        medium.onClick.AddListener(medclick);
        easy.onClick.AddListener(easyclick);
    }

    void Update()
    {
        
    }

    void easyclick()
    {
        midavajutab = 1;
        SceneManager.LoadScene("surnud");
    }

    void medclick()
    {
        midavajutab = 2;
        SceneManager.LoadScene("surnud");
    }

    void hardclick()
    {
        midavajutab = 3;
        SceneManager.LoadScene("surnud");
    }

}
