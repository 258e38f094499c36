// Stand-in for the MathExpr library (not served on NuGet): Parser turns an arithmetic formula
// into a tree of Node, Evaluator computes it as double, with symbol values from a SymbolTable.
// Written from the calls the program makes: numbers, symbols (names or [bracketed] names),
// + - * / ^, unary signs and parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MathExpr
{
    /// <summary>
    /// Values of the symbols a formula may refer to.
    /// </summary>
    [Serializable]
    public class SymbolTable
    {
        private readonly Dictionary<string, double> _hodnoty = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);

        public void SetSymbolValue(string name, double value)
        {
            _hodnoty[name] = value;
        }

        public double GetSymbolValue(string name)
        {
            double v;
            if (!_hodnoty.TryGetValue(name, out v))
                throw new ArgumentException("Undefined symbol: " + name, "name");
            return v;
        }

        public void ClearSymbols()
        {
            _hodnoty.Clear();
        }

        public bool Contains(string name)
        {
            return _hodnoty.ContainsKey(name);
        }
    }

    /// <summary>
    /// A node of a parsed formula.
    /// </summary>
    [Serializable]
    public abstract class Node
    {
        internal abstract double Spocti(SymbolTable symboly);
    }

    [Serializable]
    internal sealed class NumberNode : Node
    {
        private readonly double _hodnota;
        public NumberNode(double hodnota) { _hodnota = hodnota; }
        internal override double Spocti(SymbolTable symboly) { return _hodnota; }
    }

    [Serializable]
    internal sealed class SymbolNode : Node
    {
        private readonly string _jmeno;
        public SymbolNode(string jmeno) { _jmeno = jmeno; }
        internal override double Spocti(SymbolTable symboly)
        {
            if (symboly == null)
                throw new ArgumentException("Undefined symbol: " + _jmeno);
            return symboly.GetSymbolValue(_jmeno);
        }
    }

    [Serializable]
    internal sealed class UnaryNode : Node
    {
        private readonly char _op;
        private readonly Node _operand;
        public UnaryNode(char op, Node operand) { _op = op; _operand = operand; }
        internal override double Spocti(SymbolTable symboly)
        {
            double v = _operand.Spocti(symboly);
            return _op == '-' ? -v : v;
        }
    }

    [Serializable]
    internal sealed class BinaryNode : Node
    {
        private readonly char _op;
        private readonly Node _levy, _pravy;
        public BinaryNode(char op, Node levy, Node pravy) { _op = op; _levy = levy; _pravy = pravy; }
        internal override double Spocti(SymbolTable symboly)
        {
            double a = _levy.Spocti(symboly);
            double b = _pravy.Spocti(symboly);
            switch (_op)
            {
                case '+': return a + b;
                case '-': return a - b;
                case '*': return a * b;
                case '/': return a / b;
                default: return Math.Pow(a, b);
            }
        }
    }

    /// <summary>
    /// Parses a formula. An empty formula gives null. Numbers take '.' or the current culture's
    /// decimal separator. A syntax error throws FormatException.
    /// </summary>
    public class Parser
    {
        private string _text;
        private int _pos;

        public Node Parse(string expression)
        {
            _text = expression ?? "";
            _pos = 0;
            PreskocMezery();
            if (_pos >= _text.Length)
                return null;
            Node n = Vyraz();
            PreskocMezery();
            if (_pos < _text.Length)
                throw new FormatException("Unexpected '" + _text[_pos] + "' at position " + _pos + ".");
            return n;
        }

        private void PreskocMezery()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                _pos++;
        }

        private bool Je(char c)
        {
            PreskocMezery();
            if (_pos < _text.Length && _text[_pos] == c)
            {
                _pos++;
                return true;
            }
            return false;
        }

        // vyraz := clen (('+'|'-') clen)*
        private Node Vyraz()
        {
            Node n = Clen();
            while (true)
            {
                if (Je('+')) n = new BinaryNode('+', n, Clen());
                else if (Je('-')) n = new BinaryNode('-', n, Clen());
                else return n;
            }
        }

        // clen := faktor (('*'|'/') faktor)*
        private Node Clen()
        {
            Node n = Mocnina();
            while (true)
            {
                if (Je('*')) n = new BinaryNode('*', n, Mocnina());
                else if (Je('/')) n = new BinaryNode('/', n, Mocnina());
                else return n;
            }
        }

        // mocnina := unarni ('^' mocnina)?   (right associative)
        private Node Mocnina()
        {
            Node n = Unarni();
            if (Je('^'))
                return new BinaryNode('^', n, Mocnina());
            return n;
        }

        private Node Unarni()
        {
            if (Je('-')) return new UnaryNode('-', Unarni());
            if (Je('+')) return Unarni();
            return Primarni();
        }

        private Node Primarni()
        {
            PreskocMezery();
            if (_pos >= _text.Length)
                throw new FormatException("Unexpected end of expression.");
            char c = _text[_pos];
            if (c == '(')
            {
                _pos++;
                Node n = Vyraz();
                if (!Je(')'))
                    throw new FormatException("Missing ')'.");
                return n;
            }
            if (c == '[')
            {
                int konec = _text.IndexOf(']', _pos);
                if (konec < 0)
                    throw new FormatException("Missing ']'.");
                string jmeno = _text.Substring(_pos, konec - _pos + 1);
                _pos = konec + 1;
                return new SymbolNode(jmeno);
            }
            string oddelovac = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (char.IsDigit(c) || c == '.' || _text.Substring(_pos).StartsWith(oddelovac))
            {
                StringBuilder sb = new StringBuilder();
                while (_pos < _text.Length)
                {
                    char d = _text[_pos];
                    if (char.IsDigit(d))
                    {
                        sb.Append(d);
                        _pos++;
                    }
                    else if (d == '.')
                    {
                        sb.Append('.');
                        _pos++;
                    }
                    else if (oddelovac.Length > 0 && string.CompareOrdinal(_text, _pos, oddelovac, 0, oddelovac.Length) == 0)
                    {
                        sb.Append('.');
                        _pos += oddelovac.Length;
                    }
                    else if ((d == 'E' || d == 'e') && _pos + 1 < _text.Length && (char.IsDigit(_text[_pos + 1]) || _text[_pos + 1] == '-' || _text[_pos + 1] == '+'))
                    {
                        sb.Append('E').Append(_text[_pos + 1]);
                        _pos += 2;
                    }
                    else
                        break;
                }
                return new NumberNode(double.Parse(sb.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture));
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = _pos;
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
                    _pos++;
                return new SymbolNode(_text.Substring(start, _pos - start));
            }
            throw new FormatException("Unexpected '" + c + "' at position " + _pos + ".");
        }
    }

    /// <summary>
    /// Computes a parsed formula. Evaluating null (an empty formula) throws
    /// NullReferenceException; an unknown symbol throws ArgumentException.
    /// </summary>
    public class Evaluator
    {
        private readonly SymbolTable _symboly;

        public Evaluator() : this(new SymbolTable())
        {
        }

        public Evaluator(SymbolTable symbolTable)
        {
            _symboly = symbolTable;
        }

        /// <summary>
        /// The value of a symbol of the evaluator's symbol table (e.g. "[OC]"); reading an unknown
        /// symbol throws ArgumentException.
        /// </summary>
        public double this[string name]
        {
            get { return _symboly.GetSymbolValue(name); }
            set { _symboly.SetSymbolValue(name, value); }
        }

        public double Evaluate(Node node)
        {
            if (node == null)
                throw new NullReferenceException("Empty expression.");
            return node.Spocti(_symboly);
        }
    }
}
