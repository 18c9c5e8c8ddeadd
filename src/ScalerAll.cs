/*
 * At start, multiplies all three local scale axes by GameManager.koef, keeping the object's
 * proportions.
 */
using UnityEngine;

public class ScalerAll : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        transform.localScale = new Vector3(transform.localScale.x * GameManager.koef, transform.localScale.y * GameManager.koef, transform.localScale.z * GameManager.koef);
    }



}
