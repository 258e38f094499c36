/*
 * A user control that shows a header (ButtonPanelBase) above a FlowLayoutPanel holding MenuButton
 * controls. The nested MenuButtons collection sets each added button's Parent and calls
 * ButtonlistChanged, which rebuilds the flow panel from the collection. Outside design mode, that
 * rebuild also hides the control when it has no buttons. The control's width follows the flow
 * panel's width, and mouse-downs on the header are raised again as the control's own. HideOnPanel
 * and ShowOnPanel switch visibility together with an optional associated splitter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace AspeClient.SdileneCtrls.MenuControl
{
    public class ButtonPanel : UserControl
    {
        int index;
        string toptext = "";

        private IContainer components;
        private ButtonPanelBase buttonPanelBase1;
        private FlowLayoutPanel flowLayoutPanel1;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string TopText
        {
            get { return toptext; }
            // The value is also pushed to the header, which is where the text is displayed.
            set { toptext = value; this.buttonPanelBase1.TopText = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Index
        {
            get { return index; }
            set { index = value; }
        }




        protected MenuButtons buttons;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuButtons Buttons
        {
            get { return buttons; }
        }

        public ButtonPanelSpliter AssociatedSpliter { get; set; }

        public void HideOnPanel()
        {
            if (AssociatedSpliter != null)
            {
                AssociatedSpliter.Visible = false;
            }
            this.Visible = false;
        }

        public void ShowOnPanel()
        {
            if (AssociatedSpliter != null)
            {
                AssociatedSpliter.Visible = true;
            }
            this.Visible = true;
        }

        public ButtonPanel()
        {
            InitializeComponent();
            // The collection is created after InitializeComponent because every change to it
            // rebuilds flowLayoutPanel1, which must already exist.
            buttons = new MenuButtons(this);

            // Set after InitializeComponent, so this height replaces any height applied from
            // resources.
            this.Height = 52;
        }

        public class MenuButtons:System.Collections.CollectionBase
        {
            protected ButtonPanel parent;
            public ButtonPanel Parent { get { return parent; } }
            internal MenuButtons(ButtonPanel parent):base()
            {
                this.parent = parent;
            }
            public MenuButton this[int index] { get { return (MenuButton)this.List[index]; } }

            public void Add(MenuButton item)
            {
                 // List.Add already runs OnInsertComplete, which sets Parent and rebuilds, so the
                 // next two lines repeat that work.
                 List.Add(item);
                 item.Parent = Parent;
                 Parent.ButtonlistChanged();
            }

            public MenuButton Add(string text, Image image)
            {
                MenuButton b = new MenuButton();
                b.Text = text;
                b.Image = image; 
                Add(b);
                return b;
            }

            public MenuButton Add(string text)
            {
                return Add(text, null);
            }

            public MenuButton Add()
            {
                MenuButton b = new MenuButton();
                Add(b);
                return b;
            }


            public void Remove(MenuButton button)
            {
                 // List.Remove runs OnRemoveComplete, which is not overridden, so the rebuild on
                 // the next line is what takes the button off the panel.
                 List.Remove(button);
                 Parent.ButtonlistChanged();
            }

            public int IndexOf(object value)
            {
                return List.IndexOf(value);
            }

            /// <summary>
            /// CollectionBase calls this after every insert through List, so every insert assigns
            /// the parent and rebuilds.
            /// </summary>
            protected override void OnInsertComplete(int index, object value)
            {
                ((MenuButton)value).Parent = parent;
                Parent.ButtonlistChanged();
                base.OnInsertComplete(index, value);
            }
            protected override void OnSetComplete(int index, object oldValue, object newValue)
            {
                ((MenuButton)newValue).Parent = parent;
                Parent.ButtonlistChanged();
                base.OnSetComplete(index, oldValue, newValue);
            }

            /// <summary>
            /// After Clear the rebuild leaves the flow panel empty and, outside design mode, hides
            /// the control.
            /// </summary>
            protected override void OnClearComplete()
            {
                Parent.ButtonlistChanged();
                base.OnClearComplete();
            }
        }

        void ButtonlistChanged()
        {
            // The controls are cleared and re-added so the panel's order matches the collection's.
            // For example, removing the second of three buttons leaves the first and third, in
            // that order.
            flowLayoutPanel1.Controls.Clear();
            foreach (MenuButton b in buttons)
            {
                flowLayoutPanel1.Controls.Add(b);
            }
            this.Invalidate();
            this.flowLayoutPanel1.Invalidate();

            // In design mode the control stays visible even when it has no buttons.
            if (!this.DesignMode)
               this.Visible = buttons.Count > 0;
        }

        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Each time the flow panel resizes, the control copies its width.
            Width = flowLayoutPanel1.Width;
        }

        private void buttonPanelBase1_MouseDown(object sender, MouseEventArgs e)
        {
            // The same MouseEventArgs is passed on, so its coordinates are relative to the header,
            // not to this control.
            this.OnMouseDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes and positions come from the resource file, while colors, names and event wiring
        /// are set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ButtonPanel));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonPanelBase1 = new ButtonPanelBase();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = SystemColors.ControlLightLight;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.SizeChanged += new EventHandler(this.flowLayoutPanel1_SizeChanged);
            // 
            // buttonPanelBase1
            // 
            this.buttonPanelBase1.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(this.buttonPanelBase1, "buttonPanelBase1");
            this.buttonPanelBase1.Name = "buttonPanelBase1";
            this.buttonPanelBase1.TopText = "Popis";
            this.buttonPanelBase1.MouseDown += new MouseEventHandler(this.buttonPanelBase1_MouseDown);
            // 
            // ButtonPanel
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.buttonPanelBase1);
            this.MinimumSize = new Size(31, 0);
            this.Name = "ButtonPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
