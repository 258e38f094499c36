/*
 * Serializable struct combining a TypZmeny, a DateTime, a double and a Posun.
 */
using System;
using AspeSdilene.Enums;

namespace AspeSdilene.Struct
{
    [Serializable()]
    public struct Vyber
    {
        public TypZmeny zmena;
        public DateTime datum;
        public double num;
        public Posun posun;        
    }
}
