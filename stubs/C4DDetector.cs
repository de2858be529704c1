// Stand-in for the C4D detector, which can't be had here: the simulated device on COM1 behind the
// SerialPort stand-in. It answers each line as the program reads the detector's protocol, keeps
// its settings while the program runs, and works out each reading from them.

using System.Globalization;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    class C4DDetector
    {
        readonly object Sync = new object();
        readonly StringBuilder Line = new StringBuilder();
        int Frequency = 500;
        int Amplitude = 50;
        double Offset = 0;
        bool HeadGain = false;
        int Gain = 1;
        int ReadingCount = 0;

        /// <summary>
        /// Takes the characters written to the port and hands reply the answer to each line they
        /// complete. A line ends with a carriage return or a line feed. Zeroing takes a second, so
        /// its answer comes later, from another thread.
        /// </summary>
        public void Receive(string text, Action<string> reply)
        {
            lock (Sync)
            {
                foreach (char c in text)
                {
                    if (c != '\r' && c != '\n')
                    {
                        Line.Append(c);
                    }
                    else if (Line.ToString().Trim() == "zero")
                    {
                        Line.Length = 0;
                        ThreadPool.QueueUserWorkItem(delegate
                        {
                            Thread.Sleep(1000);
                            reply(Zero());
                        });
                    }
                    else
                    {
                        reply(Answer(Line.ToString()));
                        Line.Length = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the present Kraw as the offset, unless the signal is saturated.
        /// </summary>
        string Zero()
        {
            lock (Sync)
            {
                double k = Kraw();
                if (k >= 2.5)
                {
                    return Reply("ERROR Cannot zero: signal saturated");
                }
                Offset = Math.Round(k, 4);
                return Reply("C4D Settings Offset " + Volts(Offset) + " V");
            }
        }

        string Answer(string line)
        {
            string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            switch (words[0])
            {
                case "version":
                    return Reply("Version 1.0 (simulated detector)");
                case "s":
                    return Reply("C4D Settings Freq " + Frequency + " kHz Amp " + Amplitude + " % Offset " + Volts(Offset) +
                        " V HeadGain " + (HeadGain ? "On" : "Off") + " - Gain " + Gain + " x");
                case "r":
                    double kraw = Kraw();
                    ReadingCount++;
                    return Reply("C4D Readings Kraw " + Volts(kraw) + " V DeltaK " + Volts(kraw - Offset) + " V");
                case "set":
                    if (words.Length == 3)
                    {
                        return Set(words[1], words[2]);
                    }
                    break;
            }
            return Reply("ERROR Unknown command: " + line);
        }

        /// <summary>
        /// Stores a setting and answers nothing, or answers an ERROR line for a value out of range
        /// or an unknown setting.
        /// </summary>
        string Set(string name, string value)
        {
            int n;
            double d;
            bool isInt = Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
            switch (name)
            {
                case "freq":
                    if (!isInt || n < 50 || n > 1200 || n % 50 != 0)
                    {
                        return Reply("ERROR Frequency out of range: " + value);
                    }
                    Frequency = n;
                    return "";
                case "amp":
                    if (!isInt || n < 1 || n > 100)
                    {
                        return Reply("ERROR Amplitude out of range: " + value);
                    }
                    Amplitude = n;
                    return "";
                case "gain":
                    if (!isInt || (n != 1 && n != 10 && n != 100))
                    {
                        return Reply("ERROR Gain out of range: " + value);
                    }
                    Gain = n;
                    return "";
                case "offset":
                    if (!Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || d < 0 || d > 2.5)
                    {
                        return Reply("ERROR Offset out of range: " + value);
                    }
                    Offset = d;
                    return "";
                case "headgain":
                    if (value != "on" && value != "off")
                    {
                        return Reply("ERROR Head gain must be on or off: " + value);
                    }
                    HeadGain = value == "on";
                    return "";
            }
            return Reply("ERROR Unknown setting: " + name);
        }

        /// <summary>
        /// Kraw rises with amplitude, gain and head gain and peaks near 700 kHz. On it rides the
        /// sample signal: a small ripple, and a peak that comes back every 100 readings. It is
        /// clipped to 0..2.5 V, where the detector saturates.
        /// </summary>
        double Kraw()
        {
            double f = (Frequency - 700) / 500.0;
            double k = Amplitude / 100.0 * 1.2 / (1 + f * f) * (HeadGain ? 1.8 : 1) * Math.Sqrt(Gain);
            int n = ReadingCount % 100;
            k += 0.05 * Math.Exp(-(n - 50) * (n - 50) / 40.0) + 0.002 * Math.Sin(ReadingCount * 0.7);
            return Math.Max(0, Math.Min(2.5, k));
        }

        static string Volts(double v)
        {
            return v.ToString("0.0000", CultureInfo.InvariantCulture);
        }

        static string Reply(string line)
        {
            return line + "\r\n";
        }
    }
}
