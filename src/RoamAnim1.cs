/*
 * Drives a roaming animal in Unity, relative to the object tagged "Dino" that Start finds. While
 * the animal is alive, each frame measures the distance from Animal1 to that object. Within
 * DistanceToFind, it turns, moves Animal1 forward or back based on two flags, and crossfades to a
 * run or walk clip. SpeedToLook grows while in range and shrinks outside, and it scales the point
 * being looked at. Touching an object tagged "Dinos" plays the death clip, stops audio looping and
 * sets Is_Died, which stops all of Update.
 */
using UnityEngine;

public class RoamAnim1 : MonoBehaviour
{

    public GameObject Animal1;
    public float Animal1Speed;


    public GameObject Dinos;
    float DistanceBt;
    float SpeedToLook;

    public int DistanceToFind;

    public bool TowardsDino;
    public bool Is_ToFixAngle;

    public bool Is_Died;
    public bool Is_Hunt;

    void Start()
    {
       

        // Update reads this object's position every frame, so a "Dino"-tagged object must exist
        // when Start runs.
        Dinos = GameObject.FindWithTag("Dino").gameObject;
        Is_Died = false;
        if (this.gameObject.GetComponent<AudioSource>() != null)
        {
            this.gameObject.GetComponent<AudioSource>().loop = true;
        }
    }


    void Update()
    {
        if (!Is_Died)
        {

            FindDist();

            if (DistanceBt <= DistanceToFind)
            {

                LookingToDino();

                // Movement depends only on Is_ToFixAngle: when it is set Animal1 moves forward,
                // and when it is clear Animal1 moves back.
                if (TowardsDino && !Is_ToFixAngle)
                {
                    MoveBack();
                }
                else if (Is_ToFixAngle && TowardsDino)
                {
                    MoveForward();
                }
                else if (!TowardsDino && Is_ToFixAngle)
                {
                    MoveForward();
                }
                else
                {
                    MoveBack();
                }

                if (Is_Hunt)
                {
                    if (SpeedToLook <= 2)
                    {
                        SpeedToLook = SpeedToLook + 0.01f;
                    }
                    Animal1.GetComponent<Animation>().CrossFade("RunNew");
                    // Animal1Speed stays at 5 after hunting because the walk branch never lowers
                    // it.
                    Animal1Speed = 5;
                
                }
                else
                {
                    if (SpeedToLook <= 2)
                    {
                        SpeedToLook = SpeedToLook + 0.01f;
                    }
                    Animal1.GetComponent<Animation>().CrossFade("WalkNew");

                }

                 
                // With the branch above, SpeedToLook rises by 0.02 per in-range frame, so starting
                // from 0 it passes 2 after about 100 frames and then stops.
                if (SpeedToLook <= 2)
                {
                    SpeedToLook = SpeedToLook + 0.01f;
                }
            }
            else
            {
                // Outside the range, it falls by 0.01 per frame until it reaches roughly zero.
                if (SpeedToLook > 0)
                {
                    SpeedToLook = SpeedToLook - 0.01f;
                }
            }

        }
    }

    void MoveBack()
    {
        // Translate is in local space, so back and forward are relative to where Animal1 faces.
        Animal1.transform.Translate(Vector3.back * Time.deltaTime * Animal1Speed);

    }
    void MoveForward()
    {
        Animal1.transform.Translate(Vector3.forward * Time.deltaTime * Animal1Speed);

    }

    void FindDist()
    {
        DistanceBt = Vector3.Distance(Animal1.transform.position, Dinos.transform.position);
    }

    void LookingToDino()
    {
        // When either flag is set, this component's own transform faces SpeedToLook times
        // Animal1's position, plus or minus the Dino position. Only when both flags are clear does
        // Animal1 face the Dino directly.
        if (TowardsDino && !Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook * Animal1.transform.position) - Dinos.transform.position);
        }
        else if (TowardsDino && Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook * Animal1.transform.position) + Dinos.transform.position);
        }
        else if (!TowardsDino && Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook * Animal1.transform.position) - Dinos.transform.position);
        }
        else
        {
            Animal1.transform.LookAt(Dinos.transform);
        }
    }

    void OnCollisionEnter(Collision Obj)
    {
      
              if (Obj.gameObject.tag == "Tree")
        {
            if (TowardsDino)
            {
                TowardsDino = true;
            }
            else
            {
                TowardsDino = false;
            }
        }


        // The !Is_Died check makes the death clip and the audio change happen only once.
        if (Obj.gameObject.tag == "Dinos" && !Is_Died)
        {
            Animal1.GetComponent<Animation>().Play("DieNew");
            print("Dino");
            if (this.gameObject.GetComponent<AudioSource>() != null)
            {
                this.gameObject.GetComponent<AudioSource>().loop = false;
            }
            Is_Died = true;
        }
    }

}
