// Stand-in for System.IO.Ports.SerialPort, built only off Windows: Mono's own SerialPort never
// raises DataReceived and can't open a pseudo-terminal. It has only the members that the program
// calls. COM1 carries the program's lines to the simulated detector in C4DDetector.cs; COM2 has
// nothing attached: it opens, takes what is written and never answers.

using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort : Component
    {
        /// <summary>
        /// One detector for the whole run, so its settings last from one connection to the next.
        /// </summary>
        static readonly C4DDetector Detector = new C4DDetector();

        readonly object Sync = new object();
        readonly Queue<char> Incoming = new Queue<char>();
        bool Opened = false;
        int Session = 0;

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(IContainer container)
        {
            NewLine = "\n";
            container.Add(this);
        }

        public int BaudRate { get; set; }
        public string NewLine { get; set; }
        public string PortName { get; set; }

        public bool IsOpen
        {
            get
            {
                lock (Sync)
                {
                    return Opened;
                }
            }
        }

        public int BytesToRead
        {
            get
            {
                lock (Sync)
                {
                    CheckOpen();
                    return Incoming.Count;
                }
            }
        }

        public static string[] GetPortNames()
        {
            return new string[] { "COM1", "COM2" };
        }

        public void Open()
        {
            if (String.IsNullOrEmpty(PortName))
            {
                throw new ArgumentException("The port name is empty.");
            }
            if (Array.IndexOf(GetPortNames(), PortName) < 0)
            {
                throw new IOException("The port '" + PortName + "' does not exist.");
            }
            lock (Sync)
            {
                if (Opened)
                {
                    throw new InvalidOperationException("The port is already open.");
                }
                Opened = true;
                int session = ++Session;
                Thread worker = new Thread(() => RaiseDataReceived(session));
                worker.IsBackground = true;
                worker.Start();
            }
        }

        public void Close()
        {
            lock (Sync)
            {
                Opened = false;
                Incoming.Clear();
                Monitor.PulseAll(Sync);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        public void WriteLine(string text)
        {
            lock (Sync)
            {
                CheckOpen();
                if (PortName != "COM1")
                {
                    return;
                }
                int session = Session;
                Detector.Receive(text + NewLine, answer => Deliver(answer, session));
            }
        }

        /// <summary>
        /// Queues the detector's answer for reading, unless the port has since been closed.
        /// </summary>
        void Deliver(string answer, int session)
        {
            lock (Sync)
            {
                if (Opened && Session == session && answer.Length > 0)
                {
                    foreach (char c in answer)
                    {
                        Incoming.Enqueue(c);
                    }
                    Monitor.PulseAll(Sync);
                }
            }
        }

        /// <summary>
        /// Waits for a character, as the real port does with no read timeout.
        /// </summary>
        public int ReadChar()
        {
            lock (Sync)
            {
                while (Opened && Incoming.Count == 0)
                {
                    Monitor.Wait(Sync);
                }
                CheckOpen();
                return Incoming.Dequeue();
            }
        }

        void CheckOpen()
        {
            if (!Opened)
            {
                throw new InvalidOperationException("The port is closed.");
            }
        }

        /// <summary>
        /// Runs on a worker thread for one opening of the port, raising DataReceived one call at a
        /// time while unread characters wait. A handler that leaves some unread is called again
        /// when more arrive, or after 10 ms.
        /// </summary>
        void RaiseDataReceived(int session)
        {
            while (true)
            {
                lock (Sync)
                {
                    while (Opened && Session == session && Incoming.Count == 0)
                    {
                        Monitor.Wait(Sync);
                    }
                    if (!Opened || Session != session)
                    {
                        return;
                    }
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null)
                {
                    handler(this, new SerialDataReceivedEventArgs());
                }
                lock (Sync)
                {
                    if (Opened && Session == session && Incoming.Count > 0)
                    {
                        Monitor.Wait(Sync, 10);
                    }
                }
            }
        }
    }
}
