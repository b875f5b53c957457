using UnityEngine;

public class ohtlik2 : MonoBehaviour
{
    public GameObject mangija;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {

        // Only the object named "sphere1" entering triggers the teleport to this fixed point.
        if (col.gameObject.name == "sphere1")
        {


            mangija.gameObject.transform.position = new Vector3(-112.03f, 225.1f, 154.65f);



        }

    }

}
