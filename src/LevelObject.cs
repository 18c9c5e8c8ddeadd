/*
 * Gives a level object a Guid and a type, and turns both into and back from a text record of the
 * form id;type|.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour,ILevellObject {
    public GameObjectTypes go_type;

    public string Serialize()
    {
        return ID + ";" + (int)GoType  + "|";
    }

    public void DeSerialize(string data)
    {

        // The trailing '|' yields a third, empty entry, which is ignored.
        string[] values = data.Split(';', '|');
        ID = new System.Guid(values[0]);
        GoType = (GameObjectTypes)int.Parse(values[1]);
    }

    #region ILevellObject
    public System.Guid ID { get; set; }

    public GameObjectTypes GoType { get; set; }

    #endregion


    // Use this for initialization
    void Start () {
        GoType = go_type;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
