/*
 * Reads XML from a StreamReader under a kodCenoveUrovne string and returns a string; the second
 * overload adds kodVybraneDZ.
 */
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System.IO;

namespace AspeServer.Interface
{
    public interface ICteniXML
    {
        string nactiXML(StreamReader reader, string kodCenoveUrovne);

        string nactiXML(StreamReader reader, string kodCenoveUrovne, string kodVybraneDZ);
    }
}
