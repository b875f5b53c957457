/*
 * When an object named "sphere1" enters this trigger, mangijA is moved to one fixed world
 * position.
 */
using UnityEngine;

public class ohtlik3 : MonoBehaviour
{
    public GameObject mangijA;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "sphere1")
        {


            mangijA.gameObject.transform.position = new Vector3(-107.79f, 225.1f, 320.02f);



        }

    }
}
