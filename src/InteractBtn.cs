using UnityEngine;
using UnityEngine.UI;

public class InteractBtn : MonoBehaviour
{
    // The object that ButtonPush points this button at; a click calls its FanClose.
    public GameObject Door;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(Click);
    }

    void Click()
    {
        Door.SendMessage("FanClose");
    }
}
