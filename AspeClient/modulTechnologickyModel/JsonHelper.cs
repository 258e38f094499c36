using System.IO;
using System.Runtime.Serialization.Json;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Převod objektu na JSON (UTF-8) a zpět, kterým TM kopíruje data k úpravě (TerminationLinkage.CloneForEdit):
    /// kopie nese jen veřejné vlastnosti a nesdílí s originálem žádné odkazy.
    /// </summary>
    internal static class JsonHelper
    {
        /// <summary>JSON objektu v UTF-8.</summary>
        public static byte[] Serialize<T>(T objekt)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(ms, objekt);
                return ms.ToArray();
            }
        }

        /// <summary>Objekt z JSON v UTF-8.</summary>
        public static T DeserializeUTF8<T>(byte[] json)
        {
            using (MemoryStream ms = new MemoryStream(json))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(ms);
            }
        }
    }
}
