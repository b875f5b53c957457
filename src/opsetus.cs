using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class opsetus : MonoBehaviour
{
    public Button lahedmangu;
    // Start is called before the first frame update
    void Start()
    {
        lahedmangu.onClick.AddListener(laheb);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void laheb()
    {
        SceneManager.LoadScene("difficultyscene");
        // Still runs after LoadScene, which only switches scenes on the next frame.
        ontrigger.mitmespaev = 1;
    }
}
