/*
 * At start, multiplies local x by GameManager.widt over 30.01; when widt equals 30.01, position
 * stays put.
 */
using UnityEngine;

public class Repositioner : MonoBehaviour {

    private const float widthFact = 30.01f;
    // Use this for initialization
    Vector3 Pos;
    float positionX;
    void Start () {
      transform.localPosition = new Vector3(transform.localPosition.x * GameManager.widt / widthFact, transform.localPosition.y, transform.localPosition.z);
	}
}
