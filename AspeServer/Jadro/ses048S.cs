/*
 * Returns a new DataSet containing only what the inherited pridejFirmu adds; param is never read.
 */
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System.Security.Cryptography;
using AspeShared.Dodatky;

namespace AspeServer.Jadro
{
	class ses048S: JednoduchaTrida,ITisk			// ADR tisk
	{
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet();
                
            return this.pridejFirmu(data);
        }
	}
}
