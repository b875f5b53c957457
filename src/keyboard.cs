using UnityEngine;
using UnityEngine.UI;

public class keyboard : MonoBehaviour
{
    public InputField lol;
    public Text placeholder;
    public Text sensitivity;
    void Start()
    {
        
    }

    void Update()
    {
        // Defaults to "125" when no value is saved.
        print(PlayerPrefs.GetString("sensitivity", "125"));
        placeholder.text = PlayerPrefs.GetString("sensitivity","125");
            if (placeholder.text == null)
        {
            PlayerPrefs.SetString("sensitivity", "125");
        }

        // Runs every frame, so the saved sensitivity mirrors the input text; an empty field keeps
        // the value saved before.
        if (sensitivity.text != "")
        {
            PlayerPrefs.SetString("sensitivity", sensitivity.text);
        }

    }

   
    public void valuechanged()
    {
        placeholder.gameObject.SetActive(false);
    }

    public void ended()
    {

    }
}
