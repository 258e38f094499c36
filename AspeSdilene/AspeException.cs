/*
 * Carries an ErrorID, a flag and an int code alongside the standard message and inner exception,
 * so callers can catch one exception type and branch on its values. All six public constructors
 * route through Init, which sets the flag to false and the code to 0 unless a code is passed.
 * GetObjectData and the protected constructor write and read the same three keys, so the extra
 * values survive serialization of the exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Data;

namespace AspeSdilene
{
    [Serializable]
    public class AspeException : ApplicationException, ISerializable
    {
        private ErrorID id;
        //Pokud je zavazna = true, nema smysl pokracovat, puvodni data se vraceji naspet
        private bool zavazna;
        private int error;                  //Doplnujici kod chyby (napriklad primarni a sekundarni kody z DBMS)
        //---------------------------------------------------------------------------
        private void Init(ErrorID id, int err)
        {
            this.id = id;
            zavazna = false;
            error = err;
        }
        //---------------------------------------------------------------------------
        private void Init(ErrorID id)
        {
            Init(id, 0);
        }
        //---------------------------------------------------------------------------
        protected AspeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            id = (ErrorID)info.GetInt32("id");
            zavazna = info.GetBoolean("zavazna");
            error = info.GetInt32("doplnujici_kod");
        }
        //---------------------------------------------------------------------------
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call stores the message, inner exception and stack data first; the three
            // added values follow under the keys the protected constructor reads back.
            base.GetObjectData(info, context);

            info.AddValue("id", (int)id);
            info.AddValue("zavazna", zavazna);
            info.AddValue("doplnujici_kod", error);
        }
        //---------------------------------------------------------------------------
        public AspeException(ErrorID id, int doplnujici_kod)
        {
            Init(id, doplnujici_kod);
        }
        //---------------------------------------------------------------------------
        public AspeException(ErrorID id, string message, int doplnujici_kod)
            : base(message)
        {
            Init(id, doplnujici_kod);
        }
        //---------------------------------------------------------------------------
        public AspeException(ErrorID id, string message, int doplnujici_kod, Exception inner)
            : base(message, inner)
        {
            Init(id, doplnujici_kod);
        }
        //---------------------------------------------------------------------------
        public AspeException(ErrorID id)
        {
            Init(id);
        }
        //---------------------------------------------------------------------------
        public AspeException(ErrorID id, string message)
            : base(message)
        {
            Init(id);
        }
        //---------------------------------------------------------------------------
        public AspeException(ErrorID id, string message, Exception inner)
            : base(message, inner)
        {
            Init(id);
        }
        //---------------------------------------------------------------------------
        public ErrorID ID
        {
            get { return id; }
            set { id = value; }
        }
        //---------------------------------------------------------------------------
        public bool ZavaznaChyba
        {
            get { return zavazna; }
            set { zavazna = value; }
        }
        //---------------------------------------------------------------------------
        public int DoplnujiciKod
        {
            get { return error; }
            set { error = value; }
        }
        //---------------------------------------------------------------------------
    }
}
