using System;
using System.Collections.Generic;

namespace AspeClient.Tools
{
    /// <summary>
    /// Položka nabídky tlačítka panelu nástrojů: text ("-" je oddělovač), hodnota Tag, která se
    /// při výběru předá s tlačítkem dál, a případná podnabídka.
    /// </summary>
    public class ToolBarButtonCommand
    {
        private List<ToolBarButtonCommand> _sub = new List<ToolBarButtonCommand>();

        /// <summary>Prázdná položka, kterou volající vzápětí nahradí (029: příkazy nabídky nástrojů podle režimu).</summary>
        public ToolBarButtonCommand()
            : this(string.Empty, null)
        { }

        public ToolBarButtonCommand(string text)
            : this(text, null)
        { }

        public ToolBarButtonCommand(string text, object tag)
        {
            Text = text;
            Tag = tag;
            Enabled = true;
            Visible = true;
            Delimiter = text == "-";
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public object UserData { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool Checked { get; set; }
        public bool Delimiter { get; set; }
        /// <summary>Obrázek u položky (např. značka vybrané volby).</summary>
        public System.Drawing.Image Image { get; set; }

        /// <summary>Vybrání položky (pro položky s vlastní obsluhou).</summary>
        public event EventHandler Click;

        public void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        public bool HasClickHandler
        {
            get { return Click != null; }
        }

        public int Count
        {
            get { return _sub.Count; }
        }

        public ToolBarButtonCommand this[int index]
        {
            get { return _sub[index]; }
        }

        public ToolBarButtonCommand AddSubCommand(ToolBarButtonCommand command)
        {
            _sub.Add(command);
            return command;
        }
    }
}
