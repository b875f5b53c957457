/*
 * Steers a NavMeshAgent by the static kuhulahed. Values 1, 2 and 3 patrol uleminekorrus, kelder
 * and kook in a loop, 4 chases the player, and 0 hands control to the item chosen by
 * ontrigger.misasi. Each Update checks exit conditions first, then item targets, then advances the
 * patrol, then sets the destination for the current value. OnTriggerEnter starts the chase and, at
 * two doors, raises karu flags on ontrigger for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class enemychase
    : MonoBehaviour
{
    NavMeshAgent enemy;
    public static float kuhulahed=0;
    public Transform player;
    public Transform kook;
    public Transform kelder;
    public Transform uleminekorrus;
    public Transform haamers;
    public Transform votis;
    public Transform lamps;

    void Start()
    {
        // Random.Range with int arguments excludes the maximum, so this gives 1 or 2, never 3.
        // Patrol therefore starts at uleminekorrus or kelder.
        kuhulahed = Random.Range(1, 3);
        enemy = GetComponent<NavMeshAgent>();
    }


    void Update()
    {
        // misasi is cleared first while the player hides, so the item targets below never apply
        // during hiding.
        if (ontrigger.peidab == true)
        {
            ontrigger.misasi = 0;
        }


        if (kuhulahed == 4f && ontrigger.peidab == true)
        {
            kuhulahed = Random.Range(1, 3);
        }

        // This restarts the patrol on every frame the player hides within 2 units, whatever the
        // current value, chase included.
        if (ontrigger.peidab == true && Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position) < 2f)
        {
            kuhulahed = Random.Range(1, 3);
        }


        // Reaching votis within 1.5 units, or lamps or haamers within 2.5, clears misasi and
        // resumes patrol.
        if (ontrigger.misasi == 1 && Vector3.Distance(gameObject.transform.position, votis.gameObject.transform.position) < 1.5)
        {
            ontrigger.misasi = 0;
            kuhulahed = Random.Range(1, 3);
        }

        if (ontrigger.misasi == 2 && Vector3.Distance(gameObject.transform.position, lamps.gameObject.transform.position) < 2.5)
        {
            ontrigger.misasi = 0;
            kuhulahed = Random.Range(1, 3);
        }

        if (ontrigger.misasi == 3 && Vector3.Distance(gameObject.transform.position, haamers.gameObject.transform.position) < 2.5)
        {
            ontrigger.misasi = 0;
            kuhulahed = Random.Range(1, 3);
        }




        // Setting kuhulahed to 0 keeps the patrol and chase blocks below from overriding this
        // destination in the same frame.
        if (ontrigger.misasi == 1)
        {
            kuhulahed = 0;
            enemy.SetDestination(votis.position);
        }

        if (ontrigger.misasi == 2)
        {
            kuhulahed = 0;
            enemy.SetDestination(lamps.position);
        }

        if (ontrigger.misasi == 3)
        {
            kuhulahed = 0;
            enemy.SetDestination(haamers.position);
        }


        // The chase is dropped once the player is more than 15 units away.
        if (kuhulahed== 4f && Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position) > 15f)
        {
            kuhulahed= Random.Range(1, 3);
        }


        // Patrol steps 1 to 2 to 3 to 1, each firing only within 1 unit of the current target. So
        // after the switch to 2 here, the kelder check below does not fire until the agent gets
        // there.
        if (Vector3.Distance(gameObject.transform.position, uleminekorrus.transform.position) <1f && kuhulahed == 1f)
        {
            kuhulahed = 2;

        }

        if (Vector3.Distance(gameObject.transform.position, kook.transform.position) < 1f && kuhulahed == 3f)
        {
            kuhulahed = 1;

        }

        if (Vector3.Distance(gameObject.transform.position, kelder.gameObject.transform.position) < 1f && kuhulahed == 2f)
        {
            kuhulahed = 3;

        }




        if (kuhulahed == 1f)
        {

            enemy.SetDestination(uleminekorrus.position);
        }

        if (kuhulahed == 2f)
        {

            enemy.SetDestination(kelder.position);
        }

        if (kuhulahed == 3f)
        {
            enemy.SetDestination(kook.position);
        }

        if (kuhulahed == 4f)
        {
            enemy.SetDestination(player.position);
        }




    }

    private void OnTriggerEnter(Collider col)
    {


        // The match is by object name, and a hiding player does not trigger the chase.
        if (col.gameObject.name == "Player" && ontrigger.peidab == false)
        {
            ontrigger.misasi = 0;
           
            enemy.SetDestination(player.position);
            kuhulahed = 4;

        }





 
        // The door must carry this exact name, its open flag must be false and the enemy must be
        // within 3 units.
        if (col.gameObject.name == "roostesuks3" && ontrigger.roostesuks3lahti == false && Vector3.Distance(gameObject.transform.position, col.gameObject.transform.position) < 3)
        {
            ontrigger.karu3 = 1;
            StartCoroutine(lahebtagasi());
        }


        if (col.gameObject.name == "roostesuks4" && ontrigger.roostesuks4lahti == false && Vector3.Distance(gameObject.transform.position, col.gameObject.transform.position) < 3)
        {
            ontrigger.karu4 = 1;
            StartCoroutine(lahebtagasi());
        }





    }

    /// <summary>
    /// After 2 seconds, both karu flags are cleared, whichever was set, and kuhulahed becomes 2.
    /// This sends the agent to kelder even if it was chasing.
    /// </summary>
    IEnumerator lahebtagasi()
    {
        yield return new WaitForSeconds(2);
        ontrigger.karu3 = 0;
        ontrigger.karu4 = 0;
        kuhulahed = 2;
    }
}
