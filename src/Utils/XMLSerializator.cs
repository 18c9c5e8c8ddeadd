/*
 * Static helpers turn an object into an XML string and back with XmlSerializer for type T, and
 * copy instance fields between objects by reflection so loaded data can fill an existing instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Utils 
{
    public class XMLSerializator<T> where T : class
    {
        public XMLSerializator()
		{
		}
		
		
        public static string Serialize(Object o) 
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(T));
            StringWriter sw = new StringWriter();

			xmlSer.Serialize(sw, o);
			return sw.ToString();
        }
				
		public static T Deserialize(string data) 
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(T));
            StringReader sr = new StringReader(data);
			return (T) xmlSer.Deserialize(sr);
        }

        /// <summary>
        /// Walks every public and non-public instance field of o_out's type and copies the
        /// same-named field from o_in; a name o_in lacks gives a null lookup whose exception is
        /// swallowed, so that field is left unchanged.
        /// </summary>
        public static void CopyClassData(Object o_in, Object o_out) 
        {
            Type t_Type = o_out.GetType();
            FieldInfo[] f_Infos = t_Type.GetFields(BindingFlags.NonPublic | 
                    BindingFlags.Public | 
                    BindingFlags.Instance);

            foreach (FieldInfo fi in f_Infos) 
            {
                try 
                {
                    FieldInfo fii = o_in.GetType().GetField(fi.Name, BindingFlags.NonPublic | 
                            BindingFlags.Public | 
                            BindingFlags.Instance);

                    fi.SetValue(o_out, fii.GetValue(o_in));
                } 
                catch (Exception) 
                {
                }
            }
        }
    }
}
