/*
 * Level objects carry a Guid, a GameObjectTypes kind, and string serialization.
 */
using System;

public interface ILevellObject
{
    Guid ID
    {
        get;
        set;
    }
    GameObjectTypes GoType
    {
        get;
        set;
    }
    string Serialize();
    void DeSerialize(string data);
}
