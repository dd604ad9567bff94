/*
 * Drives a NavMesh enemy that roars, chases its Target, then attacks within the agent's stopping
 * distance. Update steps through states held in doneWithRoar and Onced, and the waitForRoar
 * coroutine ends the roar after three seconds. GetHit lowers Health and, at zero, stops the enemy
 * and decrements the GameManager's enemy count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;

public class BigMonster : MonoBehaviour
{

    private NavMeshAgent nav;
    private Animator anim;
    public float distance;
    public GameObject Target;
    private bool doneWithRoar;
    private bool Onced;
    private bool dead;
    public int Health = 200;
    public AudioClip Scream;
    AudioSource audio;

    // Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        if (!dead)
        {
            distance = Vector3.Distance(transform.position, Target.transform.position);

            if (distance > nav.stoppingDistance)
            {


                // Onced stops the roar from restarting every frame while the coroutine waits, and
                // the chase starts only once doneWithRoar is set.
                if (doneWithRoar == false && Onced == false)
                {


                    anim.SetBool("Attack", false);
                    anim.SetTrigger("Roar");
                    audio.PlayOneShot(Scream, 0.7f);
                    Onced = true;
                    StartCoroutine("waitForRoar");

                }
                else if (doneWithRoar == true)
                {

                    anim.SetBool("Run", true);
                    nav.SetDestination(Target.transform.position);


                }
            }
            else
            {
                transform.LookAt(Target.transform.GetChild(0).transform.position);
                anim.SetBool("Attack", true);
                anim.SetBool("Run", false);
                // Clearing both flags makes the monster roar again whenever the target moves back
                // out of range.
                Onced = false;
                doneWithRoar = false;
                StopCoroutine("waitForRoar");
            }
        }
    }



    IEnumerator waitForRoar()
    {
        yield return new WaitForSeconds(3);

        doneWithRoar = true;
    }

    public void GetHit(){
		// Each hit removes 2, so the default 200 Health takes 100 hits, and the dead check keeps
		// the enemy count from dropping twice.
		Health -= 2;
        if (Health <= 0 && !dead)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().EnemiesTotal--;
            nav.Stop();
            anim.SetBool("Dead", true);
            anim.SetBool("Attack", false);
            anim.SetBool("Run", false);
            dead = true;

        }
    }


}
