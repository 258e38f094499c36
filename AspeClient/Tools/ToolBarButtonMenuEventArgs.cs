/*
 * Carries the items of a toolbar button menu while it is being built. Handlers append
 * ToolBarButtonCommand objects to one list, and the caller reads them back through Count and the
 * indexer.
 */
using System.Collections.Generic;

namespace AspeClient.Tools
{
    /// <summary>
    /// Parametry rozbalení nabídky tlačítka: moduly do ní přidávají položky (AddCommand);
    /// Source je prvek, jehož nabídka se rozbaluje.
    /// </summary>
    public class ToolBarButtonMenuEventArgs : ToolBarButtonEventArgs
    {
        private List<ToolBarButtonCommand> _commands = new List<ToolBarButtonCommand>();
        private object _source;

        public ToolBarButtonMenuEventArgs(ToolBarButton button, object tag, object source)
            : base(button, tag)
        {
            _source = source;
        }

        /// <summary>
        /// Short form with no tag and no source.
        /// </summary>
        public ToolBarButtonMenuEventArgs(ToolBarButton button)
            : this(button, null, null)
        { }

        public object Source
        {
            get { return _source; }
        }

        public int Count
        {
            get { return _commands.Count; }
        }

        public ToolBarButtonCommand this[int index]
        {
            get { return _commands[index]; }
        }

        public ToolBarButtonCommand AddCommand(ToolBarButtonCommand command)
        {
            _commands.Add(command);
            return command;
        }

        public void Clear()
        {
            _commands.Clear();
        }

        public ToolBarButtonMenuEventArgs Copy()
        {
            ToolBarButtonMenuEventArgs kopie = new ToolBarButtonMenuEventArgs(Button, Tag, _source);
            // The copy gets its own list holding the same command objects. Clear on either
            // instance leaves the other's items, but edits to a command show in both.
            kopie._commands.AddRange(_commands);
            return kopie;
        }
    }
}
