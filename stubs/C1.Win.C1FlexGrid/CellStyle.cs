// Stand-in for ComponentOne C1.Win.C1FlexGrid: cell styles and the grid's named style collection.
// A style keeps only the elements set on it; what it leaves open comes from the style it is based on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class CellBorder
    {
        readonly CellStyle owner;
        internal CellBorder(CellStyle owner) { this.owner = owner; }
        public BorderStyleEnum Style { get => owner.Get("Border.Style", BorderStyleEnum.Flat); set => owner.Set("Border.Style", value); }
        /// <summary>
        /// Color and Width are internal in this stub, whereas C1FlexGrid's CellBorder makes them
        /// public, so client code can reach only Style and Direction.
        /// </summary>
        internal Color Color { get => owner.Get("Border.Color", SystemColors.ControlDark); set => owner.Set("Border.Color", value); }
        internal int Width { get => owner.Get("Border.Width", 1); set => owner.Set("Border.Width", value); }
        public BorderDirEnum Direction { get => owner.Get("Border.Direction", BorderDirEnum.Both); set => owner.Set("Border.Direction", value); }
    }

    public class CellStyle
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal CellStyle basedOn;
        internal C1FlexGridBase owner;
        // a style made for painting one cell: changing it repaints nothing
        internal bool transient;

        internal CellStyle(string name) { Name = name; }

        public string Name { get; internal set; }

        internal T Get<T>(string key, T dflt)
        {
            for (var s = this; s != null; s = s.basedOn)
                if (s.values.TryGetValue(key, out var v)) return (T)v;
            return dflt;
        }
        internal void Set(string key, object value)
        {
            values[key] = value;
            if (!transient) owner?.Invalidate();
        }
        internal bool Has(string key)
        {
            for (var s = this; s != null; s = s.basedOn)
                if (s.values.ContainsKey(key)) return true;
            return false;
        }

        public Color BackColor { get => Get("BackColor", SystemColors.Window); set => Set("BackColor", value); }
        public Color ForeColor { get => Get("ForeColor", SystemColors.WindowText); set => Set("ForeColor", value); }
        public Font Font { get => Get<Font>("Font", null) ?? owner?.Font ?? Control.DefaultFont; set => Set("Font", value); }
        public TextAlignEnum TextAlign { get => Get("TextAlign", TextAlignEnum.GeneralCenter); set => Set("TextAlign", value); }
        public string Format { get => Get<string>("Format", null); set => Set("Format", value); }
        public Type DataType { get => Get<Type>("DataType", null); set => Set("DataType", value); }
        public string ComboList { get => Get<string>("ComboList", null); set => Set("ComboList", value); }
        public IDictionary DataMap { get => Get<IDictionary>("DataMap", null); set => Set("DataMap", value); }
        public IDictionary ImageMap { get => Get<IDictionary>("ImageMap", null); set => Set("ImageMap", value); }
        public DisplayEnum Display { get => Get("Display", DisplayEnum.Overlay); set => Set("Display", value); }
        public bool WordWrap { get => Get("WordWrap", false); set => Set("WordWrap", value); }
        public CellBorder Border => new CellBorder(this);

        // the client sets All: the style then defines every element itself (with the values it
        // has now) and so overrides what the column, row or grid style would give
        public StyleElementFlags DefinedElements
        {
            set
            {
                // Here any nonzero value counts as All and fixes the same six elements: back and
                // fore colour, font, alignment, wrap and display. The property also has no getter.
                // In C1FlexGrid each flag defines its own element, and the property can be read.
                if (value == 0) { Clear(); return; }
                values["BackColor"] = BackColor;
                values["ForeColor"] = ForeColor;
                values["Font"] = Font;
                values["TextAlign"] = TextAlign;
                values["WordWrap"] = WordWrap;
                values["Display"] = Display;
                if (!transient) owner?.Invalidate();
            }
        }

        public void Clear() { values.Clear(); if (!transient) owner?.Invalidate(); }

        // copies into this style the elements that the other one defines (itself or through its base)
        internal void MergeWith(CellStyle other)
        {
            var chain = new List<CellStyle>();
            for (var s = other; s != null; s = s.basedOn) chain.Insert(0, s);
            foreach (var s in chain)
                foreach (var kv in s.values) values[kv.Key] = kv.Value;
            if (!transient) owner?.Invalidate();
        }

        // "Key:Value;Key:Value;" as the designer writes it
        internal void ParseString(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            foreach (var part in text.Split(';'))
            {
                int i = part.IndexOf(':');
                if (i <= 0) continue;
                string k = part.Substring(0, i).Trim(), v = part.Substring(i + 1).Trim();
                try
                {
                    // Only these nine keys are read. Others, such as Margins, ImageAlign or
                    // Display, are skipped without effect here, where C1FlexGrid applies them to
                    // the style.
                    switch (k)
                    {
                        case "BackColor": BackColor = ParseColor(v); break;
                        case "ForeColor": ForeColor = ParseColor(v); break;
                        case "Font": Font = (Font)new FontConverter().ConvertFromInvariantString(v); break;
                        case "TextAlign": TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), v); break;
                        case "Format": Format = v; break;
                        case "WordWrap": WordWrap = bool.Parse(v); break;
                        case "DataType": DataType = Type.GetType(v); break;
                        case "ComboList": ComboList = v; break;
                        case "Border": ParseBorder(v); break;
                    }
                }
                catch (Exception) { /* an element this stand-in cannot read keeps its default */ }
            }
        }

        void ParseBorder(string v)
        {
            var p = v.Split(',');
            if (p.Length > 0) Border.Style = (BorderStyleEnum)Enum.Parse(typeof(BorderStyleEnum), p[0]);
            if (p.Length > 1) Border.Width = int.Parse(p[1], CultureInfo.InvariantCulture);
            if (p.Length > 2) Border.Color = ParseColor(p[2]);
            if (p.Length > 3) Border.Direction = (BorderDirEnum)Enum.Parse(typeof(BorderDirEnum), p[3]);
        }

        static Color ParseColor(string v)
        {
            var p = v.Split(',');
            if (p.Length >= 3)
            {
                var n = Array.ConvertAll(p, x => int.Parse(x.Trim(), CultureInfo.InvariantCulture));
                return n.Length == 4 ? Color.FromArgb(n[0], n[1], n[2], n[3]) : Color.FromArgb(n[0], n[1], n[2]);
            }
            return Color.FromName(v);
        }

    }

    public class CellStyleCollection
    {
        readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);
        internal C1FlexGridBase owner;

        // the designer's "Name{Key:Value;}\tName{...}" text; null gives the built-in styles only
        public CellStyleCollection(string text)
        {
            var normal = AddBuiltIn("Normal", null);
            AddBuiltIn("Alternate", normal);
            var fx = AddBuiltIn("Fixed", normal);
            fx.values["BackColor"] = SystemColors.Control;
            fx.values["ForeColor"] = SystemColors.ControlText;
            var hl = AddBuiltIn("Highlight", normal);
            hl.values["BackColor"] = SystemColors.Highlight;
            hl.values["ForeColor"] = SystemColors.HighlightText;
            AddBuiltIn("Focus", normal);
            AddBuiltIn("Editor", normal);
            AddBuiltIn("Search", hl);
            AddBuiltIn("Frozen", normal);
            AddBuiltIn("NewRow", normal);
            var ea = AddBuiltIn("EmptyArea", normal);
            ea.values["BackColor"] = SystemColors.AppWorkspace;
            AddBuiltIn("SelectedColumnHeader", fx);
            AddBuiltIn("SelectedRowHeader", fx);
            AddBuiltIn("GrandTotal", normal);
            for (int i = 0; i <= 5; i++) AddBuiltIn("Subtotal" + i, normal);
            if (string.IsNullOrEmpty(text)) return;
            foreach (var entry in text.Split('\t'))
            {
                int b = entry.IndexOf('{');
                if (b <= 0) continue;
                string name = entry.Substring(0, b).Trim();
                var s = Contains(name) ? this[name] : Add(name);
                s.ParseString(entry.Substring(b + 1).TrimEnd('}', ' '));
            }
        }

        CellStyle AddBuiltIn(string name, CellStyle basedOn)
        {
            var s = new CellStyle(name) { basedOn = basedOn };
            styles[name] = s;
            return s;
        }

        internal void SetOwner(C1FlexGridBase grid)
        {
            owner = grid;
            foreach (var s in styles.Values) s.owner = grid;
        }

        public CellStyle this[string name] => styles.TryGetValue(name, out var s) ? s : null;
        public bool Contains(string name) => styles.ContainsKey(name);
        public CellStyle Normal => this["Normal"];
        public CellStyle Highlight => this["Highlight"];

        public CellStyle Add(string name) => Add(name, Normal);
        /// <summary>
        /// This overload is private in the stub, while C1FlexGrid offers Add(name, basedOn)
        /// publicly, so callers here can only base a new style on Normal.
        /// </summary>
        CellStyle Add(string name, CellStyle basedOn)
        {
            var s = new CellStyle(name) { basedOn = basedOn, owner = owner };
            styles[name] = s;
            return s;
        }

    }
}
