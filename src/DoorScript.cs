/*
 * Stores this object's position in the static GameScript.doorPos when it wakes.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
    void Awake()
    {
        GameScript.doorPos = transform.position;
    }
}
