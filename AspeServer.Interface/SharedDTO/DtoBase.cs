/*
 * Gives data transfer objects a text form. SerializableDto writes the runtime object as XML with
 * XmlSerializer or as JSON with DataContractJsonSerializer, and reads either form back into a
 * requested type. DtoBase adds the record code, object state and stamp that its subclasses carry.
 * For XML, derived classes need a public parameterless constructor.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using AspeSdilene.Enums;

namespace AspeServer.Interface.SharedDTO
{
    /// <summary>
    /// Objekt prenosu dat, ktery umi prevod do XML a JSON (export a import sablon workflow).
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class SerializableDto
    {
        public string SerializeXml()
        {
            // GetType() is used rather than the declared type, so the properties of the derived
            // class are written too.
            XmlSerializer x = new XmlSerializer(GetType());
            using (StringWriter sw = new StringWriter())
            {
                x.Serialize(sw, this);
                return sw.ToString();
            }
        }

        /// <summary>
        /// T must be the concrete type that was written: the serializer is built for typeof(T),
        /// expects that type's root element and cannot create an abstract T.
        /// </summary>
        public static T DeserializeXml<T>(string serializedDto) where T : SerializableDto
        {
            XmlSerializer x = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(serializedDto))
            {
                return (T)x.Deserialize(sr);
            }
        }

        public string SerializeJson()
        {
            DataContractJsonSerializer j = new DataContractJsonSerializer(GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                j.WriteObject(ms, this);
                // WriteObject leaves the position at the end of the stream; without this rewind,
                // ReadToEnd would return an empty string.
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        public static T DeserializeJson<T>(string serializedDto) where T : SerializableDto
        {
            DataContractJsonSerializer j = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                StreamWriter sw = new StreamWriter(ms);
                sw.Write(serializedDto);
                // Flush moves the buffered text into the stream before it is rewound and read;
                // skipping it can leave the stream empty.
                sw.Flush();
                ms.Position = 0;
                return (T)j.ReadObject(ms);
            }
        }
    }

    /// <summary>
    /// Zaklad objektu prenosu dat: kod vety, stav objektu a razitko platne v dobe nacteni.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class DtoBase : SerializableDto
    {
        [DataMember]
        public int Kod { get; set; }

        [DataMember]
        public StavObjektu Stav { get; set; }

        [DataMember]
        public string Razitko { get; set; }

        protected DtoBase(int kod, StavObjektu stav, string razitko)
        {
            Kod = kod;
            Stav = stav;
            Razitko = razitko;
        }

        /// <summary>
        /// Pro serializaci.
        /// </summary>
        protected DtoBase()
        {
        }
    }
}
