/*
 * Damages any collider tagged Player that enters this trigger, through its FPSPlayer component: 50
 * points while hit is false, otherwise 5.
 */
using UnityEngine;

public class AiAttack : MonoBehaviour
{
    public bool hit;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider obj)
    {


        if (obj.tag == "Player")
        {

            if (!hit)
            {

                obj.GetComponent<FPSPlayer>().ApplyDamage(50, null, false);



            }
            else
            {



                obj.GetComponent<FPSPlayer>().ApplyDamage(5, null, false);

            }
        }

    }
}
