using System;
using System.Collections.Generic;

namespace XLDelete2
{
    /// <summary>
    /// How a switch takes its values: a flag takes none, a value switch one, a list switch any
    /// number.
    /// </summary>
    enum ArgumentKind
    {
        Flag,
        Value,
        List
    }

    /// <summary>
    /// The switches a task or command line may use.
    /// </summary>
    sealed class ArgumentsRegistry
    {
        internal static readonly Dictionary<string, ArgumentKind> TaskArgumentSet = new Dictionary<string, ArgumentKind>(StringComparer.OrdinalIgnoreCase)
        {
            { "files", ArgumentKind.List }, { "cleandir", ArgumentKind.List }, { "filelist", ArgumentKind.List },
            { "task", ArgumentKind.Value }, { "wtype", ArgumentKind.Value }, { "custom", ArgumentKind.Value },
            { "freespace", ArgumentKind.Value }, { "ftpurge", ArgumentKind.Value },
            { "prompt", ArgumentKind.Flag }, { "help", ArgumentKind.Flag }, { "nowarn", ArgumentKind.Flag },
            { "nodialog", ArgumentKind.Flag }, { "verbose", ArgumentKind.Flag }, { "ignorefailed", ArgumentKind.Flag },
            { "autoclose", ArgumentKind.Flag }, { "recycler", ArgumentKind.Flag }, { "ff", ArgumentKind.Flag },
            { "cleaner", ArgumentKind.Flag }, { "ietemp", ArgumentKind.Flag }, { "iehistory", ArgumentKind.Flag },
            { "iecookies", ArgumentKind.Flag }, { "ieindex", ArgumentKind.Flag }, { "gctemp", ArgumentKind.Flag },
            { "gchistory", ArgumentKind.Flag }, { "gccookies", ArgumentKind.Flag }, { "astemp", ArgumentKind.Flag },
            { "ashistory", ArgumentKind.Flag }, { "ascookies", ArgumentKind.Flag }, { "fftemp", ArgumentKind.Flag },
            { "ffcookies", ArgumentKind.Flag }, { "ffhistory", ArgumentKind.Flag }, { "usertemp", ArgumentKind.Flag },
            { "systemp", ArgumentKind.Flag }, { "clipboard", ArgumentKind.Flag }
        };
    }

    /// <summary>
    /// Parses task or command-line tokens. A token is a switch only when it is "/" followed by a
    /// registered name; every other token is a value of the switch before it. List switches hold
    /// a List of strings, value switches one string, flags null.
    /// </summary>
    sealed class TaskArguments : Dictionary<string, object>
    {
        private readonly string[] tokens;
        internal Dictionary<string, ArgumentKind> Switches = new Dictionary<string, ArgumentKind>(StringComparer.OrdinalIgnoreCase);

        public TaskArguments(string[] tokens) : base(StringComparer.OrdinalIgnoreCase)
        {
            this.tokens = tokens ?? new string[0];
        }

        internal void Parse()
        {
            Clear();
            string current = null;
            foreach (string raw in tokens)
            {
                // Saved tasks quote their paths and may carry a carriage return from the file.
                string token = raw.Trim();
                if (token.Length >= 2 && token[0] == '"' && token[token.Length - 1] == '"')
                {
                    token = token.Substring(1, token.Length - 2);
                }
                else if (token.Length == 0)
                {
                    continue;
                }
                if (token.Length > 1 && token[0] == '/' && Switches.ContainsKey(token.Substring(1)) && raw.Trim()[0] == '/')
                {
                    current = token.Substring(1).ToLowerInvariant();
                    if (ContainsKey(current) && Switches[current] != ArgumentKind.List)
                    {
                        throw new FormatException("The switch /" + current + " is given more than once.");
                    }
                    if (!ContainsKey(current))
                    {
                        this[current] = Switches[current] == ArgumentKind.List ? new List<string>() : null;
                    }
                    continue;
                }
                if (current == null)
                {
                    throw new FormatException("Unknown switch or value: " + token);
                }
                switch (Switches[current])
                {
                    case ArgumentKind.List:
                        ((List<string>) this[current]).Add(token);
                        break;
                    case ArgumentKind.Value:
                        if (this[current] != null)
                        {
                            throw new FormatException("The switch /" + current + " takes one value.");
                        }
                        this[current] = token;
                        break;
                    default:
                        throw new FormatException("The switch /" + current + " takes no value.");
                }
            }
            foreach (KeyValuePair<string, object> entry in this)
            {
                if (Switches[entry.Key] != ArgumentKind.Flag && (entry.Value == null || (entry.Value is List<string> && ((List<string>) entry.Value).Count == 0)))
                {
                    throw new FormatException("The switch /" + entry.Key + " needs a value.");
                }
            }
        }
    }
}
