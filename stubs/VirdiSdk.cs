// Stand-in for Virdi's SDK and its terminals: no registry serves the SDK and the terminals are devices.
// It keeps in memory a server that starts, terminals that connect to it by number, and for each terminal
// its users, its clock (running from the machine's clock) and its access log. Identify is the device's own
// side: a user identifies at a terminal, which logs that user at the terminal's clock time.
using System;
using System.Collections.Generic;

namespace VirdiSdk
{
    public class VirdiUser
    {
        public int EnrollNumber;
        public string Name;
        public string Password;
        public bool Enabled;
        public int Privilege;
        public string CardNumber;
        public string FingerPrint;
    }

    public class VirdiTerminal
    {
        private TimeSpan _clockOffset = TimeSpan.Zero;

        public SortedDictionary<int, VirdiUser> Users { get; } = new SortedDictionary<int, VirdiUser>();
        public List<(int EnrollNumber, DateTime Time)> Log { get; } = new List<(int EnrollNumber, DateTime Time)>();
        public DateTime Now => DateTime.Now + _clockOffset;

        public void SetClock(DateTime time)
        {
            _clockOffset = time - DateTime.Now;
        }
    }

    public class VirdiSdk
    {
        private readonly Dictionary<int, VirdiTerminal> _terminals = new Dictionary<int, VirdiTerminal>();

        public bool Running { get; private set; }

        public bool StartServer()
        {
            if (Running)
                return false;
            Running = true;
            return true;
        }

        public bool ConnectTerminal(int terminalNumber)
        {
            if (!Running)
                return false;
            _terminals.TryAdd(terminalNumber, new VirdiTerminal());
            return true;
        }

        public VirdiTerminal GetTerminal(int terminalNumber)
        {
            _terminals.TryGetValue(terminalNumber, out VirdiTerminal terminal);
            return terminal;
        }

        public bool Identify(int terminalNumber, int enrollNumber)
        {
            VirdiTerminal terminal = GetTerminal(terminalNumber);
            if (terminal == null || !terminal.Users.ContainsKey(enrollNumber))
                return false;
            terminal.Log.Add((enrollNumber, terminal.Now));
            return true;
        }
    }
}
