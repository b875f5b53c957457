/*
 * Places three scene objects (pohivoti, haamer, taskulamp) at random when the component wakes.
 * Each object gets its own roll and is moved to one of ten fixed positions, so any combination of
 * slots can occur. All the work happens in Awake, since Start and Update are empty. The three
 * object fields must be assigned in the Inspector, or the first position assignment for a missing
 * object throws.
 */
using UnityEngine;

public class spawner : MonoBehaviour
{
    /// <summary>
    /// Rolled slot for pohivoti. It is public, so any value set in the Inspector is overwritten in
    /// Awake. It always holds a whole number stored as a float.
    /// </summary>
    public float votmekoht;
    public float haamrikoht;
    public GameObject pohivoti;
    public GameObject haamer;
    public GameObject taskulamp;
    public float lambikoht;
    /// <summary>
    /// Scene objects run Awake before any Start, so these objects are already in place when other
    /// scripts first read their positions.
    /// </summary>
    void Awake()
    {
        // Random.Range with int arguments excludes the maximum, so each roll is a whole number
        // from 1 to 10. For example, a roll of 7 selects the seventh block for that object.
        // Converted to float the value stays exact, so the == comparisons below match.
        votmekoht = Random.Range(1, 11);
        haamrikoht = Random.Range(1, 11);
        lambikoht = Random.Range(1, 11);
        // The ten branches for each object cover every value from 1 to 10, so each object is moved
        // exactly once. The ifs are not chained with else, but only one condition can be true at a
        // time.
        if (votmekoht == 1)
        {
            pohivoti.gameObject.transform.position = new Vector3(23.029f, 6.118f, -24.650f);
        }
        if (votmekoht == 2)
        {
            pohivoti.gameObject.transform.position = new Vector3(18.661f, 5.401f, -25.114f);
        }
        if (votmekoht == 3)
        {
            pohivoti.gameObject.transform.position = new Vector3(17.838f, 5.401f, -25.114f);
        }
        if (votmekoht == 4)
        {
            pohivoti.gameObject.transform.position = new Vector3(12.609f, 5.401f, -25.114f);
        }
        if (votmekoht == 5)
        {
            pohivoti.gameObject.transform.position = new Vector3(13.218f, 6.047f, -22.74f);
        }
        if (votmekoht == 6)
        {
            pohivoti.gameObject.transform.position = new Vector3(11.417f, 6.2f, -21.180f);
        }
        if (votmekoht == 7)
        {
            pohivoti.gameObject.transform.position = new Vector3(21.926f, 3.654f, -18.420f);
        }
        if (votmekoht == 8)
        {
            pohivoti.gameObject.transform.position = new Vector3(24.565f, 3.56f, -24.9f);
        }
        if (votmekoht == 9)
        {
            pohivoti.gameObject.transform.position = new Vector3(14.085f, 7.989f, -18.38f);
        }
        if (votmekoht == 10)
        {
            pohivoti.gameObject.transform.position = new Vector3(12.751f, 8.450f, -19.390f);
        }
        // The hammer uses its own roll, separate from the key's, so its slot number says nothing
        // about where the key is.
        if (haamrikoht == 1)
        {
            haamer.gameObject.transform.position = new Vector3(11.249f, 5.903f, -21.079f);
        }
        if (haamrikoht == 2)
        {
            haamer.gameObject.transform.position = new Vector3(6.960f, 6.103f, -25.417f);
        }
        if (haamrikoht == 3)
        {
            haamer.gameObject.transform.position = new Vector3(12.695f, 5.88f, -20.143f);
        }
        if (haamrikoht == 4)
        {
            haamer.gameObject.transform.position = new Vector3(16.825f, 5.495f, -20.143f);
        }
        if (haamrikoht == 5)
        {
            haamer.gameObject.transform.position = new Vector3(24.952f, 6.31f, -24.468f);
        }
        if (haamrikoht == 6)
        {
            haamer.gameObject.transform.position = new Vector3(20.45f, 6.103f, -24.994f);
        }
        if (haamrikoht == 7)
        {
            haamer.gameObject.transform.position = new Vector3(20.299f, 3.7f, -24.994f);
        }
        if (haamrikoht == 8)
        {
            haamer.gameObject.transform.position = new Vector3(15.014f, 3.531f, -21.553f);
        }
        if (haamrikoht == 9)
        {
            haamer.gameObject.transform.position = new Vector3(15.637f, 3.531f, -19.385f);
        }
        if (haamrikoht == 10)
        {
            haamer.gameObject.transform.position = new Vector3(22.152f, 3.759f, -18.731f);
        }
        // This is the last of the three independent placements. Adding an eleventh slot for any
        // object would need a higher Range upper bound and a matching branch.
        if (lambikoht == 1)
        {
            taskulamp.gameObject.transform.position = new Vector3(14.757f, 5.469f, -24.943f);
        }
        if (lambikoht == 2)
        {
            taskulamp.gameObject.transform.position = new Vector3(12.903f, 6.192f, -21.342f);
        }
        if (lambikoht == 3)
        {
            taskulamp.gameObject.transform.position = new Vector3(20.664f, 6.326f, -21.555f);
        }
        if (lambikoht == 4)
        {
            taskulamp.gameObject.transform.position = new Vector3(26.024f, 5.439f, -21.555f);
        }
        if (lambikoht == 5)
        {
            taskulamp.gameObject.transform.position = new Vector3(25.113f, 2.902f, -21.555f);
        }
        if (lambikoht == 6)
        {
            taskulamp.gameObject.transform.position = new Vector3(19.146f, 2.902f, -21.534f);
        }
        if (lambikoht == 7)
        {
            taskulamp.gameObject.transform.position = new Vector3(19.146f, 3.577f, -20.564f);
        }
        if (lambikoht == 8)
        {
            taskulamp.gameObject.transform.position = new Vector3(16.699f, 3.049f, -14.798f);
        }
        if (lambikoht == 9)
        {
            taskulamp.gameObject.transform.position = new Vector3(15.937f, 8.048f, -21.196f);
        }
        if (lambikoht == 10)
        {
            taskulamp.gameObject.transform.position = new Vector3(13.135f, 8.048f, -21.147f);
        }
    }
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
