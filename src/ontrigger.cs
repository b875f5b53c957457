/*
 * Runs an escape level from the player object. It sets the speed of the karu enemy's NavMeshAgent
 * by difficulty, shows and hides on-screen buttons from trigger contact, and runs the button
 * actions: picking up and dropping the voti, taskulamp and haamer items, hiding under the voodi1–3
 * objects or in roosteskast, turning door, cabinet and microwave lids, and removing the lock.
 * Button handlers and trigger callbacks mostly set flag fields, and Update reads those flags every
 * frame to pin the player in place, turn lids and start timed coroutines that set the flags back.
 * The public static flags are never reset by this class, so they keep their values across scene
 * loads. The level loads "voitnud" once the lights are off, the pulk is freed and the lock is off
 * at valisuks. It loads "surnud" two seconds after karu comes within 1.5 units of a player who is
 * not hiding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class ontrigger : MonoBehaviour
{
    /// <summary>
    /// Agent tuned once in Awake from the difficulty choice.
    /// </summary>
    public NavMeshAgent teddyagent;
    
    public Button roosteskastopen;
    public GameObject pohimangija;
    public GameObject kastikaas;
    public GameObject maincamera;
    public Button kappi;
    public Button kapistvalja;

    /// <summary>
    /// Set to 1 while hiding in the chest and to 0 on leaving; kastistvaljas sets 3 and then 0 in
    /// the same call, so Update only ever sees 0 or 1.
    /// </summary>
    public int roosteskastis;
    public Button kastistvalja;
    public Light taskulambilight;
    public AudioSource ukslahtilukk;
    public Material skyboxis;
    public GameObject pulkise;
    public GameObject keerad;
    public AudioSource asikukup;
    public Text uks3;
    public Text uks4;

    public Button lukkmaha;
    public GameObject haamer;
    public GameObject karu;
    /// <summary>
    /// True while the pulk is held kinematic at a fixed spot; haamrigateed clears it, and it must
    /// be false for the valisuks win check.
    /// </summary>
    public static bool kaspulkees = true;
    public static float mitmespaev = 1f;
    public float kastulipoleb;
    public static float karu3;
    public static float karu4;
    public GameObject mikrokeerleb;
    public Button mikrolahti;
    public Rigidbody maincamerabody;
    
    /// <summary>
    /// Once set to 1, the mikro prompt is never shown again; nothing in this class sets it back to
    /// 0.
    /// </summary>
    public int mikronuppactive;
    public int roostesuksnupud;
    public GameObject roostesuks3kaas;
    public GameObject roostesuks3keerleb;
    public Button haameractive;
    public Button koogikapplahti;
    public int mikrokeerlebs;
    public GameObject mirkokaas;
    public AudioSource liigub;
    public GameObject kuhuliigub;
    public static bool roostesuks3lahti;
    public GameObject koogiuks;
    public GameObject koogiukskeerleb;
    public int kookike;
    /// <summary>
    /// Set to 1 when the koogikapp2 lid first turns, which stops OnTriggerStay from offering its
    /// button again.
    /// </summary>
    public int kookonkeerelnud;
    public Button haamrigatoo;
    /// <summary>
    /// Which bed's prompt was last offered (1–3) or 0 after leaving; voodiallas and voodialtvaljas
    /// branch on it to pick positions.
    /// </summary>
    public float kumbvoodi;
    public bool onkaes;
    public float roostesuks3;
    /// <summary>
    /// Cleared by lukkmahas; it must be false, together with the lights and the pulk, for the level
    /// to be won.
    /// </summary>
    public static bool lukkonpeal = true;
    public Rigidbody pulk;
    /// <summary>
    /// 1 while door 3's lid is turning, 0 while it rests in its open or closed pose.
    /// </summary>
    public float roostesuks3opens;
    public BoxCollider voticollider;
    public BoxCollider haamercollider;
    public Button roostesuk3openas;
    public Button roostesuks4openas;
    
    /// <summary>
    /// Same role for door 4 as roostesuks3opens has for door 3.
    /// </summary>
    public float roostesuks4;
    public Rigidbody taskulambibody;
    public Rigidbody votibody;
    public Rigidbody haamerbody;
    public Animator loob;
    public float roostesuks4opens;
    public GameObject pohivoti;
    /// <summary>
    /// Code of the item in reach or in hand: 1 voti, 2 taskulamp, 3 haamer, 0 none; set in
    /// OnTriggerEnter and cleared by dropitem.
    /// </summary>
    public float asikatte;
    public GameObject taskulamp;
    public GameObject haameras;
    public static bool roostesuks4lahti;
    public GameObject taskukatte;
    public GameObject votikatte;
    public AudioSource haamerkopsib;
    public Button voodialtvalja;
    public GameObject roostesuks4kaas;
    public Button asimaha;
    /// <summary>
    /// Code of the last dropped item (1–3), cleared while the player hides and when the height
    /// check in Update resets enemychase.kuhulahed.
    /// </summary>
    public static float misasi;
    public Button voodialla;
    public Button tuledkustu;
    /// <summary>
    /// Set false by tuledkustus; the win check needs it false.
    /// </summary>
    public bool tuledpolevads = true;
    /// <summary>
    /// Which bed the player is under (1–3), 0 when not hiding there; Update pins the player by this
    /// value.
    /// </summary>
    public float kasvoodiall;
    public GameObject karukoht;
    public GameObject roostesuks4keerleb;
    public static GameObject koodpeal;
    public Animator konnib;
    public Rigidbody pohimangijabody;
    public float votmekoht;
    public float haamrikoht;
    public float lambikoht;
    /// <summary>
    /// True in a bed or the chest; it blocks the catch check in Update and stops drops from setting
    /// misasi.
    /// </summary>
    public static bool peidab;
    /// <summary>
    /// Set to 1 when karu reaches the player; from then on Update runs the death branch every
    /// frame.
    /// </summary>
    public float kassureb;
    public Animator konnib1;
    public GameObject sureb;
    public int nupudeiole = 1;
    public BoxCollider taskulampcollider;
    public AudioSource jumpscare;

    /// <summary>
    /// Sets the agent for difficulty 1, 2 or 3, each faster than the last (speed 1.5, 2.5, 4); any
    /// other value keeps the Inspector settings.
    /// </summary>
    private void Awake()
    {
        if (hardscene.midavajutab == 1)
        {
            teddyagent.acceleration = 8f;
            teddyagent.angularSpeed = 120f;
            teddyagent.speed = 1.5f;
        }

        if (hardscene.midavajutab == 2)
        {
            teddyagent.acceleration = 12f;
            teddyagent.angularSpeed = 150f;
            teddyagent.speed = 2.5f;
        }
        if (hardscene.midavajutab == 3)
        {
            teddyagent.acceleration = 15f;
            teddyagent.angularSpeed = 250f;
            teddyagent.speed = 4f;
        }
    }
    
    /// <summary>
    /// Hides every prompt button and hooks up its handler; Start runs once per object, so each
    /// listener is added only once.
    /// </summary>
    void Start()
    {
        // Kept off until the catch check in Update turns it on.
        jumpscare.enabled = false;
        liigub.Play();
        
        // Static, so tuledkustus can hide the object tagged "kood".
        koodpeal = GameObject.FindGameObjectWithTag("kood");
        haamrigatoo.gameObject.SetActive(false);
        haamrigatoo.onClick.AddListener(haamrigateed);
        voodialtvalja.gameObject.SetActive(false);
        voodialtvalja.onClick.AddListener(voodialtvaljas);
        taskulambilight.gameObject.SetActive(false);
        voodialla.gameObject.SetActive(false);
        voodialla.onClick.AddListener(voodiallas);
        tuledkustu.gameObject.SetActive(false);
        tuledkustu.onClick.AddListener(tuledkustus);
        asimaha.gameObject.SetActive(false);
        roostesuk3openas.gameObject.SetActive(false);
        roostesuk3openas.onClick.AddListener(roostesuks3avab);
        mikrolahti.onClick.AddListener(mikrolaine);
        lukkmaha.gameObject.SetActive(false);
        lukkmaha.onClick.AddListener(lukkmahas);
        kastistvalja.gameObject.SetActive(false);
        kastistvalja.onClick.AddListener(kastistvaljas);
        kapistvalja.gameObject.SetActive(false);
        kappi.gameObject.SetActive(false);
        
        roosteskastopen.onClick.AddListener(roosteskastopens);
        roosteskastopen.gameObject.SetActive(false);
        
        haameractive.gameObject.SetActive(false);
        haameractive.onClick.AddListener(votabkatte);
        mikrolahti.gameObject.SetActive(false);
        koogikapplahti.gameObject.SetActive(false);
        koogikapplahti.onClick.AddListener(kookika);
        roostesuks4openas.gameObject.SetActive(false);
        roostesuks4openas.onClick.AddListener(roostesuks4avab);
        asimaha.onClick.AddListener(dropitem);
    }

    void Update()
    {
        // Hiding wipes the dropped-item code every frame.
        if (peidab && misasi != 0f)
        {
            misasi = 0f;
        }

        // This runs every frame while kassureb is 1, so a new kohesureb starts each frame; the
        // first to finish, two seconds later, loads "surnud". Meanwhile the player is held at
        // sureb and faced toward karukoht, and the drop button stays hidden.
        if (kassureb == 1f)
        {
            konnib.enabled = false;
            konnib1.enabled = false;
            asimaha.gameObject.SetActive(false);
            karu.GetComponent<NavMeshAgent>().enabled = false;
            karu.GetComponentInChildren<enemychase>().enabled = false;
            karu.gameObject.transform.position += new Vector3(0f, 0f, 0f);
            pohimangija.gameObject.transform.position = sureb.gameObject.transform.position;
            pohimangija.gameObject.transform.LookAt(karukoht.gameObject.transform.position);
            loob.SetTrigger("loob");
            StartCoroutine(kohesureb());
        }
        // With the player above y 8 while z > -23.3 and kuhulahed at 4, kuhulahed is reset to 1 or
        // 2, because the int Random.Range excludes its upper bound.
        if (pohimangija.gameObject.transform.position.z > -23.3f)
        {
            if (pohimangija.gameObject.transform.position.y > 8f && enemychase.kuhulahed == 4f)
            {
                misasi = 0f;
                enemychase.kuhulahed = Random.Range(1, 3);
            }
        }
        // Catch check: closer than 1.5 units while not hiding starts the death sequence and swaps
        // the movement sound for the jumpscare source.
        if (Vector3.Distance(pohimangija.gameObject.transform.position, karu.gameObject.transform.position) < 1.5f && !peidab)
        {
            liigub.enabled = false;
            jumpscare.enabled = true;
            kassureb = 1f;
            taskulambilight.gameObject.SetActive(false);
        }

        // While kaspulkees is true, the pulk is frozen at its fixed spot and the saved key is
        // written as 0 every frame.
        if (kaspulkees)
        {
            pulk.isKinematic = true;
            PlayerPrefs.SetInt("kaspulkees", 0);
            pulkise.gameObject.transform.position = new Vector3(4.833f, 5.751f, -15.09f);
        }
        
        if (!roostesuks3lahti)
        {
            uks3.text = "open";
        }

        if (roostesuks3lahti)
        {
            uks3.text = "close";
        }

        if (roostesuks4lahti)
        {
            uks4.text = "close";
        }

        if (!roostesuks4lahti)
        {
            uks4.text = "open";
        }

        // Because the block above writes 0 whenever kaspulkees is true, this check can only pass
        // after kaspulkees has already been cleared.
        if (PlayerPrefs.GetInt("kaspulkees")==1)
        {
            haamrigatoo.gameObject.SetActive(false);
            pulk.isKinematic = false;
            kaspulkees = false;
        }

        // A karu3 request runs the same toggle as door 3's button, once per request.
        if (karu3 == 1f)
        {
            roostesuks3avab();
            karu3 = 0f;
        }
        // The same toggle for door 4.
        if (karu4 == 1f)
        {
            roostesuks4avab();
            karu4 = 0f;
        }

        if (pohimangija.gameObject.transform.position == new Vector3(-57.77f,181.38f,264.3f))
        {
            Debug.Log("LOL");
        }

        if (!kaspulkees)
        {
            haamrigatoo.gameObject.SetActive(false);
            pulk.isKinematic = false;
        }

        if (!lukkonpeal)
        {
            lukkmaha.gameObject.SetActive(false);
        }

        // While under a bed the player is snapped to a fixed spot every frame. For bed 1,
        // voodiallas places the player at (10.707, 5.052, -18.032), and the next frame moves them
        // to (10.8, 5.2, -17.9). Bed 3 moves from z -19.02 to -18.81, and bed 2 uses the same spot
        // in both places.
        if (kasvoodiall == 1f)
        {
            voodialtvalja.gameObject.SetActive(true);
            if (pohimangija.gameObject.transform.position != new Vector3(10.8f, 5.2f, -17.9f))
            {
                pohimangija.gameObject.transform.position = new Vector3(10.8f, 5.2f, -17.9f);
            }
            
        }

        if (kaspulkees)
        {
            pulkise.gameObject.SetActive(true);
        }

        if (kasvoodiall == 2f)
        {
            voodialtvalja.gameObject.SetActive(true);
            if (pohimangija.gameObject.transform.position != new Vector3(8.043f, 7.75f, -22.061f))
            {
                pohimangija.gameObject.transform.position = new Vector3(8.043f, 7.75f, -22.061f);
            }
            
        }

        if (kasvoodiall == 3f)
        {
            voodialtvalja.gameObject.SetActive(true);
            if (pohimangija.gameObject.transform.position != new Vector3(8.043f, 7.75f, -18.81f))
            {
                pohimangija.gameObject.transform.position = new Vector3(8.043f, 7.75f, -18.81f);
            }
            
        }
        
        // The drop button shows only while an item is held and the player is still alive.
        if (onkaes && kassureb != 1f)
        {
            asimaha.gameObject.SetActive(true);
        }
        
        if (!onkaes)
        {
            asimaha.gameObject.SetActive(false);
        }
        
        // At rest, door 3's lid is snapped every frame to its open or closed pose. Turning at
        // 50°/s for 1.7 s covers about 85°, and the snap sets the exact 86.13° yaw.
        if (roostesuks3opens == 0f && roostesuks3lahti == true)
        {
            roostesuks3kaas.gameObject.transform.rotation = Quaternion.Euler(180f,86.13f,-90f);
            roostesuks3kaas.gameObject.transform.position = new Vector3(16.06843f, 8.827f, -23.434f);
        }
        if (roostesuks3opens == 0f && roostesuks3lahti == false)
        {
            roostesuks3kaas.gameObject.transform.position = new Vector3(15.602f,8.827f,-23.9f);
            roostesuks3kaas.gameObject.transform.rotation = Quaternion.Euler(180f,0f,-90f);
            
        }
        
        // Door 4's resting poses; its open yaw is 86.151°.
        if (roostesuks4 == 0f && roostesuks4lahti == false)
        {
            roostesuks4kaas.gameObject.transform.position = new Vector3(13.06f,8.8379f,-23.9f);
            roostesuks4kaas.gameObject.transform.rotation = Quaternion.Euler(180f,0f,-90f);
            
        }
        
        if (roostesuks4 == 0f && roostesuks4lahti == true)
        {
            roostesuks4kaas.gameObject.transform.position = new Vector3(13.56632f,8.8379f,-23.44f);
            roostesuks4kaas.gameObject.transform.rotation = Quaternion.Euler(180f,86.151f,-90f);
        }
        
        // While roostesuks4 is 1 the lid turns 50 degrees per second every frame, and a coroutine
        // is started every frame; the first to finish after 1.7 s sets roostesuks4 to 0, which
        // stops the turning and flips the open flag, and the later ones then do nothing.
        if (roostesuks4 == 1f)
        {
            // The bear's toggle above has already cleared karu4, so only the next branch turns the
            // lid.
            if (karu4 == 1f && !roostesuks4lahti)
            {
                // Turns the lid back toward closed at 50°/s.
                roostesuks4kaas.gameObject.transform.RotateAround(roostesuks4keerleb.gameObject.transform.position,Vector3.down,50f*Time.deltaTime);
                roostesuks4openas.gameObject.SetActive(false);
                StartCoroutine(roostesuks4avaneb());
                karu4 = 0f;

            }

            if (!roostesuks4lahti)
            {
                roostesuks4kaas.gameObject.transform.RotateAround(roostesuks4keerleb.gameObject.transform.position,Vector3.up,50f*Time.deltaTime);
                roostesuks4openas.gameObject.SetActive(false);
                StartCoroutine(roostesuks4avaneb());

            }

            if (roostesuks4lahti)
            {
                roostesuks4kaas.gameObject.transform.RotateAround(roostesuks4keerleb.gameObject.transform.position,Vector3.down,50f*Time.deltaTime);
                roostesuks4openas.gameObject.SetActive(false);
                StartCoroutine(roostesuks4sulgub());
            }
        }

        // Door 3 works like door 4: each frame it turns the lid and starts a coroutine. The first
        // coroutine to finish flips roostesuks3lahti and sets opens to 0; the later ones see the
        // flag already flipped and stop.
        if (roostesuks3opens == 1f)
        {
            
            if (!roostesuks3lahti)
            {
                roostesuks3kaas.gameObject.transform.RotateAround(roostesuks3keerleb.gameObject.transform.position,Vector3.up,50f*Time.deltaTime);
                StartCoroutine(roostesuks3avaneb());
                roostesuk3openas.gameObject.SetActive(false);
                
            }

            if (roostesuks3lahti)
            {
                roostesuks3kaas.gameObject.transform.RotateAround(roostesuks3keerleb.gameObject.transform.position,Vector3.down,50f*Time.deltaTime);
                StartCoroutine(roostesuks3sulgub());
                roostesuk3openas.gameObject.SetActive(false);
            }
        }

        // The cabinet lid turns until a koogiukspeatub finishes. Those coroutines all set kookike
        // to 0 with no guard, so the first one ends the turn after 1.7 s, about 85°.
        if (kookike == 1)
        {
            koogiuks.gameObject.transform.RotateAround(koogiukskeerleb.gameObject.transform.position,Vector3.up,50f*Time.deltaTime);
            kookonkeerelnud = 1;
            StartCoroutine(koogiukspeatub());
        }
        
        // The microwave lid turns for 1.8 s, about 90°, before the first mikropeatub stops it.
        if (mikrokeerlebs == 1)
        {
            mirkokaas.transform.RotateAround(mikrokeerleb.transform.position,Vector3.up,50f*Time.deltaTime);
            StartCoroutine(mikropeatub());
        }

        // While in the chest, the player is held at a fixed pose with a kinematic body;
        // kastistvaljas ends this by setting roosteskastis to 0.
        if (roosteskastis == 1)
        {
            kastistvalja.gameObject.SetActive(true);
            roosteskastopen.gameObject.SetActive(false);
            pohimangija.gameObject.transform.position = new Vector3(15.7f, 3.206f, -23.63f);
            pohimangija.gameObject.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            pohimangijabody.isKinematic = true;
        }
        
    }

    /// <summary>
    /// Runs for each trigger collider the player overlaps on each physics step. Each prompt is
    /// first hidden unless this collider has its name, then shown if it does. When two triggers
    /// overlap, a prompt shown for one can be hidden by the call for the other, so callback order
    /// decides what stays visible.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name != "roostesuks3")
        {
            roostesuk3openas.gameObject.SetActive(false);
        }
        if (other.gameObject.name != "roostesuks4")
        {
            roostesuks4openas.gameObject.SetActive(false);
        }
        // Win condition at valisuks: lights off, pulk freed and lock removed.
        if (other.gameObject.name == "valisuks" && !tuledpolevads && !kaspulkees && !lukkonpeal)
        {
            SceneManager.LoadScene("voitnud");
        }

        // The lock prompt needs the voti in hand.
        if (other.gameObject.name == "valisuks" && asikatte == 1f && onkaes)
        {
            lukkmaha.gameObject.SetActive(true);
        }
        // Hides the bed prompt unless the collider is one of the three beds.
        if (other.gameObject.name != "voodi2" && other.gameObject.name != "voodi1" && other.gameObject.name != "voodi3")
        {
            voodialla.gameObject.SetActive(false);
        }
        // voodi3 has no position check; voodi2 needs z > -23.6 and voodi1 needs x < 12.15. All
        // three need the player not already under a bed.
        if (other.gameObject.name == "voodi3" && kasvoodiall == 0f)
        {
            voodialla.gameObject.SetActive(true);
            kumbvoodi = 3f;
        }
        if (other.gameObject.name == "voodi2" && kasvoodiall == 0f)
        {
            if (pohimangija.gameObject.transform.position.z > -23.6f)
            {
                kumbvoodi = 2f;
                voodialla.gameObject.SetActive(true);
            }
        }
        if (other.gameObject.name == "voodi1" && kasvoodiall == 0f)
        {
            if (pohimangija.gameObject.transform.position.x < 12.15f)
            {
                kumbvoodi = 1f;
                voodialla.gameObject.SetActive(true);
            }
        }

        // Breaking the pulk needs the haamer in hand at takistus.
        if (other.gameObject.name == "takistus" && asikatte == 3f && onkaes)
        {
            haamrigatoo.gameObject.SetActive(true);
        }

        if (other.gameObject.name != "nupp")
        {
            tuledkustu.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "nupp")
        {
            tuledkustu.gameObject.SetActive(true);
        }

        if (other.gameObject.name == "roostesuks4")
        {
            roostesuks4openas.gameObject.SetActive(true);
        }

        if (other.gameObject.name == "roostesuks3")
        {
            roostesuk3openas.gameObject.SetActive(true);
            roostesuks3 = 1f;
        }
        // Offered only until the cabinet has turned once.
        if (other.gameObject.name == "koogikapp2" && kookonkeerelnud == 0)
        {
            koogikapplahti.gameObject.SetActive(true);
        }
        
        if (other.gameObject.name == "mikro" && mikronuppactive == 0)
        {
            mikrolahti.gameObject.SetActive(true);
        }
        
        if (other.gameObject.name != "roosteskast")
        {
            roosteskastopen.gameObject.SetActive(false);
            kastistvalja.gameObject.SetActive(false);
        }
        if (other.gameObject.name != "kapp")
        {
            kappi.gameObject.SetActive(false);
            kapistvalja.gameObject.SetActive(false);
        }
        
        if (other.gameObject.name == "roosteskast")
        {
            roosteskastopen.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Records which item is in reach, only while the hands are empty, so a held item's code is
    /// never overwritten. The last item entered wins, and entering any other trigger hides the
    /// pickup button.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "taskulamp" && other.gameObject.name != "voti" && other.gameObject.name != "haamer")
        {
            haameractive.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "taskulamp" && !onkaes)
        {
            asikatte = 2f;
            haameractive.gameObject.SetActive(true);
        }

        if (other.gameObject.name == "voti" && !onkaes)
        {
            haameractive.gameObject.SetActive(true);
            asikatte = 1f;
        }

        if (other.gameObject.name == "haamer" && !onkaes)
        {
            asikatte = 3f;
            haameractive.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Chest entry: Update then pins the player inside.
    /// </summary>
    void roosteskastopens()
    {
        peidab = true;
        roosteskastis = 1;
    }
    /// <summary>
    /// Places the player beside the chest, resets the camera tilt and gives physics back to the
    /// player body.
    /// </summary>
    void kastistvaljas()
    {
        peidab = false;
        roosteskastis = 3;
        pohimangija.gameObject.transform.position = new Vector3(17.74f, 3.614f, -23.63f);
        pohimangija.gameObject.transform.rotation = Quaternion.Euler(0f, 90f,0f);
        maincamera.gameObject.transform.rotation = Quaternion.Euler(4f,0f,0f);
        kastistvalja.gameObject.SetActive(false);
        pohimangijabody.isKinematic = false;
        roosteskastis = 0;
        
    }
    /// <summary>
    /// Picks up the item named by asikatte. Each branch needs empty hands and sets onkaes, so at
    /// most one runs per click. The item's body becomes kinematic and its collider a trigger, so it
    /// stops falling and colliding. It is then moved to its hold anchor and parented to this
    /// object's parent so it follows the player. Picking up the taskulamp also turns its light on.
    /// </summary>
    void votabkatte()
    {

        if (asikatte == 3f && !onkaes)
        {
            haamercollider.isTrigger = true;
            haamerbody.isKinematic = true;
            haamer.gameObject.transform.position = kuhuliigub.gameObject.transform.position;
            onkaes = true;
            haamer.gameObject.transform.SetParent(transform.parent);
            haamer.gameObject.transform.rotation = kuhuliigub.gameObject.transform.rotation;
            haameractive.gameObject.SetActive(false);
        }
        
        if (asikatte == 1f && !onkaes)
        {
            votibody.isKinematic = true;
            voticollider.isTrigger = true;
            onkaes = true;
            pohivoti.gameObject.transform.position = votikatte.gameObject.transform.position;
            pohivoti.transform.SetParent(transform.parent);
            pohivoti.gameObject.transform.rotation = votikatte.gameObject.transform.rotation;
            haameractive.gameObject.SetActive(false);
        }

        if (asikatte == 2f && !onkaes)
        {
            taskulampcollider.isTrigger = true;
            onkaes = true;
            taskulambilight.gameObject.SetActive(true);
            taskulambibody.isKinematic = true;
            taskulamp.gameObject.transform.position = taskukatte.gameObject.transform.position;
            taskulamp.gameObject.transform.SetParent(transform.parent);
            taskulamp.gameObject.transform.rotation = taskukatte.gameObject.transform.rotation;

            haameractive.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the microwave lid turning; Update stops it after 1.8 s.
    /// </summary>
    void mikrolaine()
    {
        mikrokeerlebs = 1;
        mikronuppactive = 1;
        mikrolahti.gameObject.SetActive(false);
    }

    /// <summary>
    /// Many of these run, one per frame of turning; each sets the same values, so extra ones change
    /// nothing.
    /// </summary>
    IEnumerator mikropeatub()
    {
        yield return new WaitForSeconds(1.8f);
        mikrokeerlebs = 0;
        mikronuppactive = 1;
    }

    /// <summary>
    /// Starts the cabinet lid turning in Update.
    /// </summary>
    void kookika()
    {
        koogikapplahti.gameObject.SetActive(false);
        kookike = 1;
    }

    IEnumerator koogiukspeatub()
    {
        yield return new WaitForSeconds(1.7f);
        kookike = 0;
    }

    /// <summary>
    /// Waits out door 3's 1.7 s turn, then marks it open unless an earlier coroutine already has.
    /// </summary>
    IEnumerator roostesuks3avaneb()
    {
        roostesuk3openas.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.7f);
        if (roostesuks3lahti)
        {
            yield break;
        }
        roostesuks3lahti = true;
        roostesuks3opens = 0f;
    }
    /// <summary>
    /// Mirror of roostesuks3avaneb for closing.
    /// </summary>
    IEnumerator roostesuks3sulgub()
    {
        roostesuk3openas.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.7f);
        if (!roostesuks3lahti)
        {
            yield break;
        }
        roostesuks3lahti = false;
        roostesuks3opens = 0f;
    }
    /// <summary>
    /// Entry point for door 3 from its button and from karu3; Update does the turning.
    /// </summary>
    void roostesuks3avab()
    {
        roostesuk3openas.gameObject.SetActive(false);
        roostesuks3opens = 1f;
    }

    /// <summary>
    /// Entry point for door 4 from its button and from karu4.
    /// </summary>
    void roostesuks4avab()
    {
        roostesuks4 = 1f;
        roostesuks4openas.gameObject.SetActive(false);
    }
    IEnumerator roostesuks4avaneb()
    {
        roostesuks4openas.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.7f);
        if (roostesuks4lahti)
        {
            yield break;
        }
        roostesuks4 = 0f;
        roostesuks4lahti = true;
    }
    IEnumerator roostesuks4sulgub()
    {
        roostesuks4openas.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.7f);
        if (!roostesuks4lahti)
        {
            yield break;
        }
        roostesuks4 = 0f;
        roostesuks4lahti = false;
    }
    
    /// <summary>
    /// Reverses votabkatte for the held item: physics comes back and the item is unparented.
    /// Because asikatte is set to 0, later branches are skipped, and picking the item up again
    /// needs a fresh OnTriggerEnter. The item code goes to misasi unless the player is hiding, and
    /// the drop sound plays one second later.
    /// </summary>
    void dropitem()
    {

        if (asikatte == 3f)
        {
            if (!peidab)
            {
                misasi = 3f;

            }
            haamercollider.isTrigger = false;
            haamerbody.isKinematic = false;
            haamerbody.transform.parent = null;
            asikatte = 0f;
            onkaes = false;
            StartCoroutine(viskabmaha());
        }
        if (asikatte == 2f)
        {
            if (!peidab)
            {
                misasi = 2f;
            }
            taskulambilight.gameObject.SetActive(false);
            taskulambibody.isKinematic = false;
            taskulambibody.transform.parent = null;
            taskulampcollider.isTrigger = false;
            asikatte = 0f;
            onkaes = false;
            StartCoroutine(viskabmaha());
        }
        if (asikatte == 1f)
        {
            if (!peidab)
            {
                misasi = 1f;
            }
            voticollider.isTrigger = false;
            votibody.isKinematic = false;
            votibody.transform.parent = null;
            asikatte = 0f;
            onkaes = false;
            StartCoroutine(viskabmaha());
        }
    }
    /// <summary>
    /// Lights-off step toward the win: clears tuledpolevads, hides the "kood" object and sets the
    /// ambient sky color to black.
    /// </summary>
    void tuledkustus()
    {
        tuledpolevads = false;
        koodpeal.gameObject.SetActive(false);
        tuledkustu.gameObject.SetActive(false);
        RenderSettings.ambientSkyColor = Color.black;
    }

    /// <summary>
    /// Hides the player at the chosen bed and makes the camera body kinematic so physics does not
    /// push it; Update keeps the player pinned.
    /// </summary>
    void voodiallas()
    {
        if (kumbvoodi == 1f)
        {
            peidab = true;
            voodialla.gameObject.SetActive(false);
            pohimangija.gameObject.transform.position = new Vector3(10.707f,5.052f,-18.032f);
            kasvoodiall = 1f;
            maincamerabody.isKinematic = true;

        }

        if (kumbvoodi == 2f)
        {
            peidab = true;
            voodialla.gameObject.SetActive(false);
            pohimangija.gameObject.transform.position = new Vector3(8.043f,7.75f,-22.061f);
            kasvoodiall = 2f;
            maincamerabody.isKinematic = true;
        }

        if (kumbvoodi == 3f)
        {
            peidab = true;
            voodialla.gameObject.SetActive(false);
            kasvoodiall = 3f;
            maincamerabody.isKinematic = true;
            pohimangija.gameObject.transform.position = new Vector3(8.043f, 7.75f, -19.02f);
        }
        
    }
    /// <summary>
    /// Puts the player beside the bed they used, gives physics back and clears kumbvoodi so the
    /// next bed trigger sets it again.
    /// </summary>
    void voodialtvaljas()
    {
        if (kumbvoodi == 1f)
        {
            peidab = false;
            pohimangija.gameObject.transform.position = new Vector3(8.953f, 6.151f, -17.991f);
            kasvoodiall = 0f;
            maincamerabody.isKinematic = false;
            voodialtvalja.gameObject.SetActive(false);
            kumbvoodi = 0f;
        }

        if (kumbvoodi == 2f)
        {
            peidab = false;
            pohimangija.gameObject.transform.position = new Vector3(10.13f, 8.661f, -21.84f);
            kasvoodiall = 0f;
            maincamerabody.isKinematic = false;
            voodialtvalja.gameObject.SetActive(false);
            kumbvoodi = 0f;
        }

        if (kumbvoodi == 3f)
        {
            peidab = false;
            pohimangija.gameObject.transform.position = new Vector3(10.13f, 8.661f, -19.02f);
            kasvoodiall = 0f;
            maincamerabody.isKinematic = false;
            voodialtvalja.gameObject.SetActive(false);
            kumbvoodi = 0f;


        }
    }

    /// <summary>
    /// Removes the lock; the button is moved far off, and Update also hides it once lukkonpeal is
    /// false.
    /// </summary>
    void lukkmahas()
    {
        ukslahtilukk.Play();
        lukkonpeal= false;
        lukkmaha.gameObject.transform.position = new Vector3(1000000f,0.00001f,0.00001f);
    }

    /// <summary>
    /// Frees the pulk and saves 1 under "kaspulkees", which lets the PlayerPrefs branch in Update
    /// keep the pulk free.
    /// </summary>
    void haamrigateed()
    {
        haamerkopsib.Play();
        kaspulkees = false;
        pulk.isKinematic = false;
        haamrigatoo.gameObject.SetActive(false);
        PlayerPrefs.SetInt("kaspulkees",1);
    }

    IEnumerator viskabmaha()
    {
        yield return new WaitForSeconds(1f);
        asikukup.Play();
    }

    /// <summary>
    /// Hides the prompt that belongs to the trigger being left. Bed prompts are hidden only when
    /// not under a bed.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "takistus")
        {
            haamrigatoo.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "roostesuks3")
        {
            roostesuk3openas.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "roostesuks4")
        {
            roostesuks4openas.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "voodi3" && kasvoodiall == 0f)
        {
            voodialla.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "voodi2" && kasvoodiall == 0f)
        {
            voodialla.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "voodi1" && kasvoodiall == 0f)
        {
            voodialla.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "nupp")
        {
            tuledkustu.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "taskulamp")
        {
            haameractive.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "voti")
        {
            haameractive.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "haamer")
        {
            haameractive.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "taskulamp")
        {
            haameractive.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "voti")
        {
            haameractive.gameObject.SetActive(false);
        }
        if (other.gameObject.name == "koogikapp2")
        {
            koogikapplahti.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "mikro")
        {
            mikrolahti.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "haamer")
        {
            haameractive.gameObject.SetActive(false);
        }

        if (other.gameObject.name == "roosteskast")
        {
            roosteskastopen.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Started once per frame during the death branch; the first to finish loads "surnud".
    /// </summary>
    IEnumerator kohesureb()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("surnud");
    }

}
