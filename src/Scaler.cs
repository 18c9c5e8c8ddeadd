/*
 * At start, stretches width only, multiplying local x scale by GameManager.koef.
 */
using UnityEngine;

public class Scaler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
       
        transform.localScale = new Vector3(transform.localScale.x * GameManager.koef, transform.localScale.y, transform.localScale.z);
    }

  

}
