/*
 * At start, multiplies local x by MenuButtons.widt divided by 30.01; y and z stay unchanged, so
 * widt 30.01 leaves x unchanged.
 */
using UnityEngine;
public class RepositionMenu : MonoBehaviour {

    private const float widthFact = 30.01f;
    // Use this for initialization
    Vector3 Pos;
    float positionX;
    void Start () {
        transform.localPosition = new Vector3(transform.localPosition.x * MenuButtons.widt / widthFact, transform.localPosition.y, transform.localPosition.z);
	}
}
