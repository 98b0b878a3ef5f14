/*
 * Converts objects to and from byte arrays with BinaryFormatter, so Unpack reverses Pack for any
 * serializable object graph.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace libSystem
{
    public class csMarshal
    {
        public csMarshal()
        {

        }

        public static byte[] Pack(object obj)
        {
            Stream s = new MemoryStream();
            BinaryFormatter bFormat = new BinaryFormatter();
            bFormat.Serialize(s, obj);

            // Copies the whole serialized stream into an array of exactly the right size, after
            // rewinding to the start.
            byte[] ret = new byte[s.Length];
            s.Seek(0, SeekOrigin.Begin);
            s.Read(ret, 0, (int)s.Length);

            return ret;
        }

        public static Object Unpack(byte[] data)
        {
            BinaryFormatter serializer = new BinaryFormatter();

            Stream s = new MemoryStream();
            s.Write(data, 0, data.Length);

            // Rewinds after writing; otherwise Deserialize would start reading at the end of the
            // data.
            s.Seek(0, SeekOrigin.Begin);

            return serializer.Deserialize(s);
        }

    }
}
