/*
 * A small settings control with two radio buttons that choose whether coefficients on lower levels
 * are kept or deleted. The choice is read and written as an enum through the `_PraceSKoeficienty`
 * property. The layout comes from the designer resources, and the "keep" option starts checked.
 */
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele
{
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.Tools;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class KoefEditSettings : AspeBaseControl
    {
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonZachovatKoef;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonSmazatDolniKoef;
        private Label label1;
        private Container components = null;

        public KoefEditSettings()
        {
            this.InitializeComponent();
            // The captions are set after `InitializeComponent`, so these localized strings replace
            // any text that `ApplyResources` put on the buttons.
            this.radioButtonZachovatKoef.Text = StringResource.GetString("strKoefEditSettingZachovatVlastniKoef");
            this.radioButtonSmazatDolniKoef.Text = StringResource.GetString("strKoefEditSettingOdstranitVlastniKoef");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KoefEditSettings));
            this.radioButtonZachovatKoef = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonSmazatDolniKoef = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // errorProvider
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // helpProvider
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // radioButtonZachovatKoef
            resources.ApplyResources(this.radioButtonZachovatKoef, "radioButtonZachovatKoef");
            this.radioButtonZachovatKoef.Checked = true;
            this.errorProvider.SetError(this.radioButtonZachovatKoef, resources.GetString("radioButtonZachovatKoef.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButtonZachovatKoef, resources.GetString("radioButtonZachovatKoef.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButtonZachovatKoef, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonZachovatKoef.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButtonZachovatKoef, resources.GetString("radioButtonZachovatKoef.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButtonZachovatKoef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonZachovatKoef.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButtonZachovatKoef, ((int)(resources.GetObject("radioButtonZachovatKoef.IconPadding"))));
            this.radioButtonZachovatKoef.Name = "radioButtonZachovatKoef";
            this.radioButtonZachovatKoef.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonZachovatKoef, resources.GetString("radioButtonZachovatKoef.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButtonZachovatKoef, resources.GetString("radioButtonZachovatKoef.ToolTipTitle"));
            // radioButtonSmazatDolniKoef
            resources.ApplyResources(this.radioButtonSmazatDolniKoef, "radioButtonSmazatDolniKoef");
            this.errorProvider.SetError(this.radioButtonSmazatDolniKoef, resources.GetString("radioButtonSmazatDolniKoef.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButtonSmazatDolniKoef, resources.GetString("radioButtonSmazatDolniKoef.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButtonSmazatDolniKoef, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonSmazatDolniKoef.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButtonSmazatDolniKoef, resources.GetString("radioButtonSmazatDolniKoef.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButtonSmazatDolniKoef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonSmazatDolniKoef.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButtonSmazatDolniKoef, ((int)(resources.GetObject("radioButtonSmazatDolniKoef.IconPadding"))));
            this.radioButtonSmazatDolniKoef.Name = "radioButtonSmazatDolniKoef";
            this.toolTip.SetToolTip(this.radioButtonSmazatDolniKoef, resources.GetString("radioButtonSmazatDolniKoef.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButtonSmazatDolniKoef, resources.GetString("radioButtonSmazatDolniKoef.ToolTipTitle"));
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // KoefEditSettings
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButtonZachovatKoef);
            this.Controls.Add(this.radioButtonSmazatDolniKoef);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "KoefEditSettings";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The getter only tests the delete button, so any state where it is unchecked reads as
        /// keep. The setter sends every value other than delete to the keep button.
        /// </summary>
        public enumPraceSKoeficienty _PraceSKoeficienty
        {
            get
            {
                if (this.radioButtonSmazatDolniKoef.Checked)
                {
                    return enumPraceSKoeficienty.MazatKoeficientyVNizsichUrovnich;
                }
                return enumPraceSKoeficienty.ZachovatKoeficientyVNizsichUrovnich;
            }
            set
            {
                if (value == enumPraceSKoeficienty.MazatKoeficientyVNizsichUrovnich)
                {
                    this.radioButtonSmazatDolniKoef.Checked = true;
                }
                else
                {
                    this.radioButtonZachovatKoef.Checked = true;
                }
            }
        }

        /// <summary>
        /// The explicit numbers put delete at 0 and keep at 1, so the default value of this enum is
        /// delete.
        /// </summary>
        public enum enumPraceSKoeficienty
        {
            MazatKoeficientyVNizsichUrovnich = 0,
            ZachovatKoeficientyVNizsichUrovnich = 1
        }
    }
}
