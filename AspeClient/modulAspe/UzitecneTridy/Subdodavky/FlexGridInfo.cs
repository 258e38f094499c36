/*
 * Pairs a node type value with a DataRow in a small holder whose public fields stay writable after
 * construction.
 */
using AspeSdilene;
using System.Data;
using Enums = AspeSdilene.Enums;

namespace AspeClient.modulAspe.UzitecneTridy.Subdodavky
{
    public class FlexGridInfo
    {
        public Enums.typUzluSubd _typUzlu;
        public DataRow _dataRow;
        /// <summary>
        /// The constructor leaves this null until something assigns it.
        /// </summary>
        public System.Collections.ArrayList dalsiPricteneRadky;

        public FlexGridInfo(Enums.typUzluSubd typUzlu, DataRow dataRow)
        {
            _typUzlu = typUzlu;
            _dataRow = dataRow;
        }
    }
}
