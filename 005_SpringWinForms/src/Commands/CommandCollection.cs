/*
 * Keeps commands by name. Registering a name that is already present is ignored, so the first
 * command kept for a name wins. Looking up an unknown name gives null instead of throwing.
 */
using System.Collections.Generic;

namespace Spring.WinForms.Commands
{
    public class CommandCollection
    {
        #region Fields

        Dictionary<string, ICommand> commands = new Dictionary<string, ICommand>();

        #endregion

        #region Properties

        public int Count
        {
            get { return commands.Count; }
        }

        #endregion

        #region Methods

        public void Register(string commandName, ICommand command)
        {
            if (!commands.ContainsKey(commandName))
                commands.Add(commandName, command);
        }

        public ICommand this[string commandName]
        {
            get
            {
                return commands.ContainsKey(commandName)
                    ? commands[commandName]
                    : null;
            }
        }

        public void UnRegister(string commandName)
        {
            // Removing a name that was never registered does nothing, because Dictionary.Remove
            // just returns false.
            commands.Remove(commandName);
        }

        #endregion
    }
}
