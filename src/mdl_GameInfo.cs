/*
 * Holds one game's id, name, info text and picture URL, and round-trips them through XML via
 * XMLSerializator.
 */
using System.Xml.Serialization;
using Utils;

public class mdl_GameInfo
{
    public mdl_GameInfo () { Initialization (); }

    public mdl_GameInfo (
        int	_ID,
        string _GN,
        string _GI,
        string _PU
        )
	{
		Id = _ID;
		GameName = _GN;
		GameInfo = _GI;
		PictUrl = _PU;	
	}
	
	public int Id
	{
		get;
		set; 
	}
	public string GameName
	{
		get;
		set; 
	}	
	public string GameInfo
	{
		get;
		set; 
	}
	public string PictUrl
	{
		get;
		set; 
	}
	
	public void Initialization ()
	{
	}
	
	public string Serialize()
	{
		return XMLSerializator<mdl_GameInfo>.Serialize(this);
	}
	
	/// <summary>
	/// Parses a new instance, then copies its fields, including property backing fields, into this
	/// object so existing references see the loaded data.
	/// </summary>
	public void Deserialize(string data)
	{
		mdl_GameInfo newData = XMLSerializator<mdl_GameInfo>.Deserialize(data);
        XMLSerializator<mdl_GameInfo>.CopyClassData(newData, this);
	}
}
