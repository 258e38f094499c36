/*
 * A TreeView base class for trees tied to a time axis. Its virtual data and lookup hooks return
 * neutral results (null, false, -1, 0 or the default) for subclasses to override. It raises
 * PrekresliOsuCasu on request. When multiExpandPreprocessed is true, it captures the
 * numeric-keypad Multiply key and sends it to OnMultiplyExpand, bypassing the TreeView's own
 * handling.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Security.Permissions;
using AspeServer;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.Harmonogramy;


/// <summary>
/// TreeView, ktery podporuje casove osy
/// </summary>
namespace QuareNia.SdileneCtrls.Harmonogramy
{
    public class TreeViewACasOsa : TreeView 
    {
        public event PrekresliOsuCasuEventHandler PrekresliOsuCasu;

        protected bool multiExpandPreprocessed = false;
        
        /// <summary>
        /// Checks for subscribers first, because invoking an event with none attached would throw
        /// NullReferenceException.
        /// </summary>
        public virtual void OnPrekresliOsuCasu(EventArgs e)
        {
            if (PrekresliOsuCasu != null)
            {
                PrekresliOsuCasu(this, e);
            }            
        }

        public virtual DataTable _VratDataOViditelnychUzlech()
        {
            return null;
        }

        public virtual DataTable _VratDataOVsechUzlech()
        {
            return null;
        }

        public virtual DataTable _VratDataOVsechUzlech2()
        {
            return null;
        }

        public virtual bool _Scrolluj(int smer)
        {
            return false;
        }

        /// <summary>
        /// The base ignores its flag and sets both critical dates from two DateTime.Now reads;
        /// NastavKritickeDatumy orders them, so the later read ends up as Dokonceni_Max.
        /// </summary>
        public virtual void _NastavKritickeDatumy(bool ZobrazujZalohaHGM)
        {
            PrechodnaData.NastavKritickeDatumy(DateTime.Now, DateTime.Now);
        }

        public virtual TreeNode _VratUzel(object[] data)
        {
            return null;
        }

        /// <summary>
        /// Out parameters must be assigned before return, so the base sets kod to 0 and typ to its
        /// default.
        /// </summary>
        public virtual void _VratKodATyp(TreeNode uzel, out int kod, out TYP_UZLU typ)
        {
            kod=0;
            typ = default(TYP_UZLU);
        }

        /// <summary>
        /// The base reports -1 for every code.
        /// </summary>
        public virtual int _VratRadekZKodu(int kod)
        {
            return -1;
        }

        #region MultiExpand
        public override bool PreProcessMessage(ref Message msg)
        {
//            msg.WParam - je pro stisknutou klavesu v MSG
            if (multiExpandPreprocessed)
            {
                // The low 16 bits of WParam hold the virtual key code; 0x0100 is the key-down
                // message. Returning true marks it handled, so the standard TreeView action for
                // keypad Multiply, expanding every node under the selection, does not run.
                Keys keyPressed = (Keys)((int)msg.WParam & 0xFFFF);
                if (msg.Msg == 0x0100/*WM_KEYDOWN*/ && keyPressed == Keys.Multiply)
                {
                    OnMultiplyExpand();
                    return true;
                }                
                return base.PreProcessMessage(ref msg);
            }  
            return base.PreProcessMessage(ref msg);
        }

	 /// <summary>
	 /// Empty by default, so with the flag set and no override, keypad Multiply is swallowed and
	 /// does nothing.
	 /// </summary>
	 public virtual void OnMultiplyExpand()
     {
	 }

        #endregion
    }

}
