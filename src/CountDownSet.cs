/*
 * Each frame, shrinks this object to almost nothing once the SDK cooldown is over; otherwise
 * restores full size and, if it carries a UILabel, shows the remaining cooldown time.
 */
using UnityEngine;

public class CountDownSet : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (CytarenSdk.IsCoolingDownOver())
        {
            transform.localScale = 0.01f * Vector3.one;
        }
        else
        {
            transform.localScale = Vector3.one;

            UILabel us = GetComponent<UILabel>();
            if (us != null)
            {
                us.text = CytarenSdk.GetCoolingDownTime();
            }
        }
    }
}
