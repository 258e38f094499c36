using System;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
	/// <summary>
	/// Panel údajů milníku rozpočtu (věta r_milniky: znacka, nazev, datum), který modul ukazuje pro uzel milníku
	/// (modulRozpocetControl.ZobrazUdaje) a který ukládá strom (RozpocetStromSave). Napsáno z volajících; načtení,
	/// vazby, změny a popis do stromu dává ucUdajeBase, panel přidává jen svá políčka a datum milníku.
	/// </summary>
	public class ucMilnik : ucUdajeBase
	{
		private Label labelZnacka;
		private Label labelNazev;
		private Label labelDatum;
		private TextBox textBoxZnacka;
		private TextBox textBoxNazev;
		private DateTimePicker dateTimePickerDatum;

		public ucMilnik(IVarianta var) : base(var)
		{
			InitializeComponent();
		}

		/// <summary>Datum milníku, jak je v panelu (strom po uložení hlásí, když ho server posunul).</summary>
		public DateTime FrmDatum
		{
			get { return dateTimePickerDatum.Value; }
		}

		protected override bool DoDatabindings(bool JenRefresh)
		{
			base.DoDatabindings(JenRefresh);
			BindFixedCharAsTextBox(textBoxZnacka, "Text", VetaDT, "znacka");
			BindControl(textBoxNazev, "Text", VetaDT, "nazev");
			BindControl(dateTimePickerDatum, "Value", VetaDT, "datum");
			return true;
		}

		private void InitializeComponent()
		{
			labelZnacka = new Label();
			labelNazev = new Label();
			labelDatum = new Label();
			textBoxZnacka = new TextBox();
			textBoxNazev = new TextBox();
			dateTimePickerDatum = new DateTimePicker();
			SuspendLayout();
			labelZnacka.Location = new System.Drawing.Point(8, 12);
			labelZnacka.Size = new System.Drawing.Size(90, 20);
			labelZnacka.Text = StringResource.GetString("strZnacka");
			textBoxZnacka.Location = new System.Drawing.Point(104, 8);
			textBoxZnacka.Size = new System.Drawing.Size(160, 20);
			labelNazev.Location = new System.Drawing.Point(8, 40);
			labelNazev.Size = new System.Drawing.Size(90, 20);
			labelNazev.Text = StringResource.GetString("strNazev");
			textBoxNazev.Location = new System.Drawing.Point(104, 36);
			textBoxNazev.Size = new System.Drawing.Size(360, 20);
			textBoxNazev.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labelDatum.Location = new System.Drawing.Point(8, 68);
			labelDatum.Size = new System.Drawing.Size(90, 20);
			labelDatum.Text = StringResource.GetString("strDatum");
			dateTimePickerDatum.Location = new System.Drawing.Point(104, 64);
			dateTimePickerDatum.Size = new System.Drawing.Size(160, 20);
			dateTimePickerDatum.Format = DateTimePickerFormat.Short;
			Controls.AddRange(new Control[] { labelZnacka, textBoxZnacka, labelNazev, textBoxNazev, labelDatum, dateTimePickerDatum });
			Name = "ucMilnik";
			Size = new System.Drawing.Size(480, 100);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
