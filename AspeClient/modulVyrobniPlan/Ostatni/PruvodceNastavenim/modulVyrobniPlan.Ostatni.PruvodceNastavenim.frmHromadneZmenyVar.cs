/*
 * A dialog that collects bulk changes to a start value and a completion value, plus two separate
 * index choices. After OK, the caller reads Zahajeni, Dokonceni, ZmenaZahajeniObj and
 * ZmenaDokonceniObj, which read the controls at that moment. In each group a checkbox enables its
 * two radio buttons, and each radio button enables the inputs it governs.
 */
using System;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using C1.Win.C1Command;
using AspeServer;
using AspeSdilene.Enums;

namespace modulVyrobniPlan.Ostatni.PruvodceNastavenim {
	public partial class frmHromadneZmenyVar : AspeClient.Tools.AspeBaseForm {
		
		/// <summary>
		/// When vyber is false the whole start/completion group is disabled. Every combo starts at
		/// index 0, so the getters see a selection even if the user never opens a list.
		/// </summary>
		public frmHromadneZmenyVar(bool vyber) {
			InitializeComponent();
			this.groupBox1.Enabled = vyber;
			cmbDokonceniVar.SelectedIndex = cmbDokonceni.SelectedIndex = cmbZahajeni.SelectedIndex = cmbDokonceniPlus.SelectedIndex = cmbZahajeniPlus.SelectedIndex = cmbZahajeniVar.SelectedIndex = 0;

		}
		#region Public required properties
		/// <summary>
		/// Returns Nezmeneno when the checkbox is off or neither radio is checked. In Combo mode,
		/// text that does not parse leaves num at 0. Plus index 1 negates it, so "5" becomes -5.
		/// </summary>
		public AspeSdilene.Struct.Vyber Zahajeni {
			get {
				AspeSdilene.Struct.Vyber vyber = new AspeSdilene.Struct.Vyber();
				if(cbZahajeni.Checked) {
					if(rdbZahajeniDat.Checked) {
						vyber.zmena = AspeSdilene.Enums.TypZmeny.Datum;
						vyber.datum = dtpZahajeni.Value;
						return vyber;
					}
					if(rdbZahajeniCombo.Checked) {
						vyber.zmena = AspeSdilene.Enums.TypZmeny.Combo;
						double.TryParse(tbZahajeni.Text, out vyber.num);
						if(cmbZahajeniPlus.SelectedIndex == 1) {
							vyber.num = vyber.num * -1;
						}
						vyber.posun = VratVyberCombo(cmbZahajeni);
						return vyber;
					}
				}
				vyber.zmena = AspeSdilene.Enums.TypZmeny.Nezmeneno;
				return vyber;
			}
		}

		/// <summary>
		/// Same rules as Zahajeni, read from the completion controls.
		/// </summary>
		public AspeSdilene.Struct.Vyber Dokonceni {
			get {
				AspeSdilene.Struct.Vyber vyber = new AspeSdilene.Struct.Vyber();
				if(cbDokonceni.Checked) {
					if(rdbDokonceniDat.Checked) {
						vyber.zmena = AspeSdilene.Enums.TypZmeny.Datum;
						vyber.datum = dtpDokonceni.Value;
						return vyber;
					}
					if(rdbDokonceniCombo.Checked) {
						vyber.zmena = AspeSdilene.Enums.TypZmeny.Combo;
						double.TryParse(tbDokonceni.Text, out vyber.num);
						if(cmbDokonceniPlus.SelectedIndex == 1) {
							vyber.num = vyber.num * -1;
						}
						vyber.posun = VratVyberCombo(cmbDokonceni);
						return vyber;
					}
				}
				vyber.zmena = AspeSdilene.Enums.TypZmeny.Nezmeneno;
				return vyber;
			}
		}

		/// <summary>
		/// -1 means no change requested; otherwise the selected position, 0 by default.
		/// </summary>
		public int ZmenaZahajeniObj {
			get {
				if(cbZahajeniVar.Checked) {
					return cmbZahajeniVar.SelectedIndex;
				}
				return -1;
			}
		}

		public int ZmenaDokonceniObj {
			get {
				if(cbDokonceniVar.Checked) {
					return cmbDokonceniVar.SelectedIndex;
				}
				return -1;
			}
		}
		#endregion
		#region Private utils
		/// <summary>
		/// The order of the case labels must match the order of the combo items. Any other index,
		/// such as -1, gives Undefined.
		/// </summary>
		private AspeSdilene.Enums.Posun VratVyberCombo(ComboBox combo) {
			switch(combo.SelectedIndex) {
				case 0:
					return AspeSdilene.Enums.Posun.S_agenda;
				case 1:
					return AspeSdilene.Enums.Posun.M_mzda;
				case 2:
					return AspeSdilene.Enums.Posun.D_den;
				default:
					return AspeSdilene.Enums.Posun.Undefined;
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Only the radios follow the checkbox. The getters ignore the inputs anyway unless the
		/// checkbox is checked.
		/// </summary>
		private void cbZahajeni_CheckedChanged(object sender, EventArgs e) {
			this.rdbZahajeniCombo.Enabled = this.rdbZahajeniDat.Enabled = this.cbZahajeni.Checked;
		}

		private void rdbZahajeniDat_CheckedChanged(object sender, EventArgs e) {
			this.dtpZahajeni.Enabled = this.rdbZahajeniDat.Checked;
		}

		private void rdbZahajeniCombo_CheckedChanged(object sender, EventArgs e) {
			this.cmbZahajeni.Enabled = this.cmbZahajeniPlus.Enabled = this.tbZahajeni.Enabled = this.rdbZahajeniCombo.Checked;
		}

		private void cbDokonceni_CheckedChanged(object sender, EventArgs e) {
			this.rdbDokonceniCombo.Enabled = this.rdbDokonceniDat.Enabled = this.cbDokonceni.Checked;
		}

		private void rdbDokonceniDat_CheckedChanged(object sender, EventArgs e) {
			this.dtpDokonceni.Enabled = this.rdbDokonceniDat.Checked;
		}

		private void rdbDokonceniCombo_CheckedChanged(object sender, EventArgs e) {
			this.cmbDokonceni.Enabled = this.cmbDokonceniPlus.Enabled = this.tbDokonceni.Enabled = this.rdbDokonceniCombo.Checked;
		}

		private void cbZahajeniVar_CheckedChanged(object sender, EventArgs e) {
			cmbZahajeniVar.Enabled = cbZahajeniVar.Checked;
		}

		private void cbDokonceniVar_CheckedChanged(object sender, EventArgs e) {
			cmbDokonceniVar.Enabled = cbDokonceniVar.Checked;
		}

		/// <summary>
		/// Shared by both text boxes. It keeps control keys such as backspace and single digits,
		/// and swallows '-' and separators, so the sign comes only from the Plus combo.
		/// </summary>
		private void tbZahajeni_KeyPress(object sender, KeyPressEventArgs e) {
			int num = 0;
			e.Handled = !char.IsControl(e.KeyChar) && !int.TryParse(e.KeyChar.ToString(), out num);
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog, and the caller then reads the properties.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.OK;
		}

		#endregion

	}
}
