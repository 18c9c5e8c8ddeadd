/*
 * Contract for objects that need initialization and round-trip string serialization.
 */
using System.Xml.Serialization;



namespace Utils
{
    public interface IXMLS
    {
        void Initialization();
        string Serialize();
        void Deserialize(string data);
    }
}
