/*
 * Spins its object about z at rotSp degrees per second.
 */
using UnityEngine;

public class Spinner : MonoBehaviour
{

    public float rotSp;

    void Start()
    {

    }


    void Update()
    {
        transform.Rotate(Vector3.forward * rotSp * Time.deltaTime);
    }
}
