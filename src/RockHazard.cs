/*
 * On the server only, plays the attached Animation once after a random delay of 0 to 2.25 seconds.
 */
using System.Collections;
using UnityEngine;

public class RockHazard : MonoBehaviour
{
    void Start()
    {
        if (Network.isServer)
        {
            StartCoroutine(Anim());
        }
    }
    IEnumerator Anim()
    {
        yield return new WaitForSeconds(Random.Range(0, 10) * 0.25f);
        GetComponent<Animation>().Play();
    }
}
