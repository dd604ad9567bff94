/*
 * Shows the interact button while the Player is inside this trigger, and FanClose stops the fan's
 * rotation tween and hides its trigger object.
 */
using UnityEngine;

public class ButtonPush : MonoBehaviour
{

    public GameObject Fan;
    public GameObject FanTrigger;
    public GameObject InteractBtn;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Player")
        {

            InteractBtn.SetActive(true);
            // Stores this object in the button's Door field, tying the button to this switch.
            InteractBtn.GetComponent<InteractBtn>().Door = this.gameObject;

        }
    }

    public void FanClose()
    {
        Fan.GetComponent<TweenRotation>().enabled = false;
        FanTrigger.SetActive(false);
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.tag == "Player")
        {

            InteractBtn.SetActive(false);


        }
    }


}
