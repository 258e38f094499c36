/*
 * Declares an empty control deriving from AspeBaseControl that adds no fields, methods or
 * behaviour of its own.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
    using System.Windows.Forms;
    using AspeClient.Tools;
    using AspeClient.modulCiselniky;
    using C1.Win.C1FlexGrid;
    public class log_importu : AspeClient.Tools.AspeBaseControl
    {


        /// <summary>
        /// The body is empty, so any setup comes only from the base control's parameterless
        /// constructor.
        /// </summary>
        public log_importu()
        {
        }
    }
}
