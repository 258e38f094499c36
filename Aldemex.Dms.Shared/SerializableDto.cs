/*
 * Gives every derived DTO three string round-trips: XML through XmlSerializer, JSON through
 * DataContractJsonSerializer, and data-contract XML through DataContractSerializer. Serializing
 * uses the runtime type, so derived members are written; each static deserializer builds a
 * serializer for T, so the caller must name the type to read.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace Aldemex.Dms.Shared {
    [DataContract]
    public abstract class SerializableDto {
        public string SerializeXml() {
            // XmlSerializer ignores the DataContract attributes and writes public read-write
            // members instead.
            var x = new XmlSerializer(GetType());

            using (var sw = new StringWriter()) {
                x.Serialize(sw, this);

                return sw.ToString();
            }
        }

        public static T DeserializeXml<T>(string serializedDto) where T : SerializableDto {
            var x = new XmlSerializer(typeof(T));

            using (var sr = new StringReader(serializedDto)) {
                return (T) x.Deserialize(sr);
            }
        }


        public string SerializeJson() {
            var j = new DataContractJsonSerializer(GetType());

            using (var ms = new MemoryStream()) {
                j.WriteObject(ms, this);
                // Rewinds so the reader returns the whole document, not the empty tail after the
                // write.
                ms.Position = 0;
                var sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
        }

        public static T DeserializeJson<T>(string serializedDto) where T : SerializableDto {
            var j = new DataContractJsonSerializer(typeof(T));

            using (var ms = new MemoryStream()) {
                // StreamWriter encodes as UTF-8 by default; without Flush, the buffered text would
                // not reach the stream before ReadObject.
                var sw = new StreamWriter(ms);
                sw.Write(serializedDto);
                sw.Flush();
                ms.Position = 0;
                return (T) j.ReadObject(ms);
            }
        }


        public string SerializeDataContract() {
            var j = new DataContractSerializer(GetType());

            using (var ms = new MemoryStream()) {
                j.WriteObject(ms, this);
                ms.Position = 0;
                var sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
        }

        public static T DeserializeDataContract<T>(string serializedDto) where T : SerializableDto {
            var j = new DataContractSerializer(typeof(T));

            using (var ms = new MemoryStream()) {
                // Same write, flush and rewind steps as the JSON deserializer.
                var sw = new StreamWriter(ms);
                sw.Write(serializedDto);
                sw.Flush();
                ms.Position = 0;
                return (T) j.ReadObject(ms);
            }
        }
    }
}
