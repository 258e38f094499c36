/*
 * Dialog shown after a bar is dragged in the plan, letting the user choose how the change is
 * applied. Init must run before the form is shown. It writes the original and new start and end
 * dates into the labels, bolds the ones the drag changed (red when correction is set) and works
 * out whether the bar got shorter. It then passes that flag and lower to nastavObrazkyATexty,
 * which picks the images and radio-button texts or hides the options. The caller reads the choice
 * back through KVPOption, and clicking an image selects its radio button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
    public partial class frmDragOptions : Tools.AspeBaseForm
    {
        /// <summary>
        /// Set by Init and read by nastavObrazkyATexty, which switches on this field rather than on
        /// its own action parameter, so Init must assign it first.
        /// </summary>
        private AspeSdilene.Enums.VPDragAction dragAction;

        /// <summary>
        /// Maps the checked radio button to a code: rbNone gives 0, rbRight 1 and rbLeft 2, tested
        /// in that order.
        /// </summary>
        public int KVPOption
        {
            get
            {
                if (rbNone.Checked)
                    return 0;
                if (rbRight.Checked)
                    return 1;
                if (rbLeft.Checked)                
                    return 2;
               
                // Reached only when no button in the group is checked; the designer starts with
                // rbNone checked, so a hidden option group still yields 0.
                return -1;
            }
        }

        public frmDragOptions()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The four dates are only displayed and compared here; lower is passed straight on to pick
        /// which set of options is offered, and correction only turns the changed labels red.
        /// </summary>
        public void Init(AspeSdilene.Enums.VPDragAction action, DateTime dtPuvZahajeni, DateTime dtPuvDokonceni, DateTime dtNoveZahajeni, DateTime dtNoveDokonceni, bool lower, bool correction)
        {
            dragAction = action;
            // The "d" format prints the short date pattern of the current culture.
            lblPuvZahajeni.Text = dtPuvZahajeni.ToString("d");
            lblPuvDokonceni.Text = dtPuvDokonceni.ToString("d");
            lblNoveZahajeni.Text = dtNoveZahajeni.ToString("d");
            lblNoveDokonceni.Text = dtNoveDokonceni.ToString("d");

            // Stays true for Posun, where nastavObrazkyATexty does not read it.
            bool zkraceni = true;
            switch (dragAction)
            {
                case AspeSdilene.Enums.VPDragAction.DragZacatku:
                    lblNoveZahajeni.Font = new Font(lblNoveZahajeni.Font, FontStyle.Bold);
                    if (correction)
                        lblNoveZahajeni.ForeColor = Color.Red;
                    // True when the start moved later, for example from the 1st to the 5th of a
                    // month, which shortens the bar; moving it earlier gives false.
                    zkraceni = dtNoveZahajeni > dtPuvZahajeni;
                    break;
                case AspeSdilene.Enums.VPDragAction.DragKonce:
                    lblNoveDokonceni.Font = new Font(lblNoveDokonceni.Font, FontStyle.Bold);
                    if (correction)
                        lblNoveDokonceni.ForeColor = Color.Red;
                    // Mirror of the start case: an end moved earlier shortens the bar.
                    zkraceni = dtNoveDokonceni < dtPuvDokonceni;
                    break;
                // A move changes both dates, so both new labels are emphasised.
                case AspeSdilene.Enums.VPDragAction.Posun:
                    lblNoveZahajeni.Font = new Font(lblNoveZahajeni.Font, FontStyle.Bold);
                    lblNoveDokonceni.Font = new Font(lblNoveDokonceni.Font, FontStyle.Bold);
                    if (correction)
                    {
                        lblNoveZahajeni.ForeColor = Color.Red;
                        lblNoveDokonceni.ForeColor = Color.Red;
                    }
                    break;
            }
            // Must follow the switch above, which computes zkraceni.
            nastavObrazkyATexty(action, zkraceni, lower);
        }

        /// <summary>
        /// Per drag kind, sets the title prefix and loads a triple of images and two radio texts;
        /// the same option codes from KVPOption therefore carry a different caption depending on
        /// the drag kind, whether the bar shrank and lower.
        /// </summary>
        private void nastavObrazkyATexty(AspeSdilene.Enums.VPDragAction action, bool zkraceni, bool lower)
        {
            switch (dragAction)
            {
                case AspeSdilene.Enums.VPDragAction.DragZacatku:
                    this.Text = StringResource.GetString("strPosunZahajeni") + " ";
                    if (zkraceni)
                    {
                        if (lower)
                        {
                            // The None image always goes to pbNone; in the shortening cases the
                            // ...2 image goes to pbRight and the ...3 image to pbLeft.
                            pbNone.Image = global::modulVyrobniPlan.Properties.Resources.zkraceni_zleva1;
                            pbRight.Image = global::modulVyrobniPlan.Properties.Resources.zkraceni_zleva2;
                            pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.zkraceni_zleva3;

                            rbRight.Text = StringResource.GetString("strOrezaniZprava");
                            rbLeft.Text = StringResource.GetString("strOrezaniZleva");
                        }
                        else
                        {
                            pbNone.Image = global::modulVyrobniPlan.Properties.Resources.posun1;
                            pbRight.Image = global::modulVyrobniPlan.Properties.Resources.posun2;
                            pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.posun3;

                            rbRight.Text = StringResource.GetString("strZachovaniOdKonce");
                            rbLeft.Text = StringResource.GetString("strZachovaniOdZacatku");
                        }
                    }
                    else
                    {
                        if (lower)
                        {
                            // In the lengthening cases the order is reversed: pbLeft gets the ...2
                            // image and pbRight the ...3 image, and rbLeft and rbRight get the
                            // captions set below.
                            pbNone.Image = global::modulVyrobniPlan.Properties.Resources.prodlouzeni_zleva1;
                            pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.prodlouzeni_zleva2;
                            pbRight.Image = global::modulVyrobniPlan.Properties.Resources.prodlouzeni_zleva3;

                            rbLeft.Text = StringResource.GetString("strZarovnaniDoPrava");
                            rbRight.Text = StringResource.GetString("strZarovnaniDoLeva");
                        }
                        else
                        {
                            // Lengthening without lower offers no choice, so the option group is
                            // hidden and the form shrinks by its height to avoid an empty gap;
                            // KVPOption then returns 0 from the default rbNone.
                            gbVolby.Visible = false;
                            this.Height -= gbVolby.Height;
                        }
                    }
                    break;
                case AspeSdilene.Enums.VPDragAction.DragKonce:
                    this.Text = StringResource.GetString("strPosunDokonceni") + " ";
                    if (zkraceni)
                    {
                        if (lower)
                        {
                            pbNone.Image = global::modulVyrobniPlan.Properties.Resources.zkraceni_zprava1;
                            pbRight.Image = global::modulVyrobniPlan.Properties.Resources.zkraceni_zprava2;
                            pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.zkraceni_zprava3;

                            rbRight.Text = StringResource.GetString("strOrezaniZprava");
                            rbLeft.Text = StringResource.GetString("strOrezaniZleva");
                        }
                        else
                        {
                            pbNone.Image = global::modulVyrobniPlan.Properties.Resources.posun1;
                            pbRight.Image = global::modulVyrobniPlan.Properties.Resources.posun2;
                            pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.posun3;

                            rbRight.Text = StringResource.GetString("strZachovaniOdKonce");
                            rbLeft.Text = StringResource.GetString("strZachovaniOdZacatku");
                        }
                    }
                    else
                    {
                        if (lower)
                        {
                            pbNone.Image = global::modulVyrobniPlan.Properties.Resources.prodlouzeni_zprava1;
                            pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.prodlouzeni_zprava2;
                            pbRight.Image = global::modulVyrobniPlan.Properties.Resources.prodlouzeni_zprava3;

                            rbLeft.Text = StringResource.GetString("strZarovnaniDoPrava");
                            rbRight.Text = StringResource.GetString("strZarovnaniDoLeva");
                        }
                        else
                        {
                            gbVolby.Visible = false;
                            this.Height -= gbVolby.Height;
                        }
                    }
                    break;
                case AspeSdilene.Enums.VPDragAction.Posun:
                    // A plain move always offers the same keep-from-end and keep-from-start
                    // choice, whatever zkraceni and lower are.
                    this.Text = StringResource.GetString("strPosun") + " ";
                    pbNone.Image = global::modulVyrobniPlan.Properties.Resources.posun1;
                    pbRight.Image = global::modulVyrobniPlan.Properties.Resources.posun2;
                    pbLeft.Image = global::modulVyrobniPlan.Properties.Resources.posun3;

                    rbRight.Text = StringResource.GetString("strZachovaniOdKonce");
                    rbLeft.Text = StringResource.GetString("strZachovaniOdZacatku");
                    break;
            }

            
            // The overview (projects) names constructions, the construction view objects; the
            // suffix completes the title set above.
            if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Prehled)
                this.Text = this.Text + StringResource.GetString("strStavby") ;
            else
                this.Text = this.Text + StringResource.GetString("strObjektu");
        }

        /// <summary>
        /// The images act as larger click targets for their radio buttons; checking one unchecks
        /// the others in the group.
        /// </summary>
        private void pbNone_Click(object sender, EventArgs e)
        {
            rbNone.Checked = true;
        }

        private void pbRight_Click(object sender, EventArgs e)
        {
            rbRight.Checked = true;
        }

        private void pbLeft_Click(object sender, EventArgs e)
        {
            rbLeft.Checked = true;
        }
    }
}
