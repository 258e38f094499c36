using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Společný základ malých dialogů hromadných akcí rozpočtu: obsah nahoře (Obsah), dole tlačítka OK a Storno.
	/// OK volá Proved; vrátí-li true, dialog se zavře s DialogResult.OK.
	/// </summary>
	public class DialogRozpoctu : AspeBaseForm
	{
		protected readonly Panel Obsah = new Panel();
		protected readonly Button btnOK = new Button();
		protected readonly Button btnStorno = new Button();

		public DialogRozpoctu()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 160);

			Panel dole = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			btnOK.Text = "OK";
			btnOK.Size = new Size(90, 26);
			btnStorno.Text = "Storno";
			btnStorno.Size = new Size(90, 26);
			btnStorno.DialogResult = DialogResult.Cancel;
			btnOK.Anchor = btnStorno.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			btnStorno.Location = new Point(dole.Width - 100, 7);
			btnOK.Location = new Point(dole.Width - 196, 7);
			btnOK.Click += delegate
			{
				Cursor kurzor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				bool hotovo;
				try { hotovo = Proved(); }
				finally { Cursor.Current = kurzor; }
				if (hotovo)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			};
			dole.Controls.Add(btnOK);
			dole.Controls.Add(btnStorno);
			Obsah.Dock = DockStyle.Fill;
			Obsah.Padding = new Padding(10);
			Controls.Add(Obsah);
			Controls.Add(dole);
			AcceptButton = btnOK;
			CancelButton = btnStorno;
		}

		/// <summary>Provede akci dialogu; false nechá dialog otevřený.</summary>
		protected virtual bool Proved()
		{
			return true;
		}

		/// <summary>Popisek a pod ním ovládací prvek na řádku y obsahu.</summary>
		protected void PridejRadek(string popis, Control prvek, int y)
		{
			Label l = new Label { Text = popis, AutoSize = true, Location = new Point(10, y + 4) };
			prvek.Location = new Point(150, y);
			prvek.Width = Obsah.ClientSize.Width - 160;
			prvek.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			Obsah.Controls.Add(l);
			Obsah.Controls.Add(prvek);
		}

		/// <summary>Rozbalovací seznam z tabulky (zobrazí sloupec zobraz, hodnotou je kod).</summary>
		protected static ComboBox SeznamZTabulky(DataTable dt, string zobraz)
		{
			ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			cb.DisplayMember = zobraz;
			cb.ValueMember = "kod";
			cb.DataSource = dt;
			return cb;
		}
	}
}
