/*
 * When an object named "Sphere.006" enters this trigger, ontrigger.misasi is cleared and the
 * enemychase patrol restarts at 1 or 2.
 */
using UnityEngine;

public class keldrikood : MonoBehaviour
{
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
       
            if (col.gameObject.name == "Sphere.006")
            {

            ontrigger.misasi = 0;
            enemychase.kuhulahed = Random.Range(1, 3);
        }
    }
}
