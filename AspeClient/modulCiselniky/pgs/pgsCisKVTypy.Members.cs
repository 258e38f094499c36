/*
 * Both properties forward to the embedded ucCisKV_Typy1 control: TypCiselnikuDefault passes
 * straight through, and KodVety keeps its own copy in m_KodVety and pushes changes into _ucBase.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using QuareNia.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisKVTypy : pgsCisBs
    {

        #region Members

        /// <summary>
        /// Hidden from the designer and its serialization, so the value is only set at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int TypCiselnikuDefault
        {
            get
            {
                return ucCisKV_Typy1.TypCiselnikuDefault;
            }
            set
            {
                ucCisKV_Typy1.TypCiselnikuDefault = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int KodVety
        {
            get
            {
                // Throws ArgumentException when the pouzivat column holds false; DBNull is let
                // through.
                if (Veta["pouzivat"] != DBNull.Value
                    && !(bool)Veta["pouzivat"])
                    throw new ArgumentException();

                return m_KodVety;
            }
            set
            {
                if (m_KodVety != value)
                    m_KodVety = value;

                // Assigns _ucBase only when its code differs.
                if (_ucBase.KodVety != value)
                {
                    _ucBase.KodVety = (int)value;
                }
            }
        }

        #endregion Members
    }
}
