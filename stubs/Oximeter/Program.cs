// Stand-in for a bedside pulse oximeter, so the station can be run and watched without the device.
// usage: mono Oximeter.exe HOST PORT WARD ROOM BED [SPO2HIGH SPO2LOW PULSEHIGH PULSELOW]
// Reads standard input, one line a second: "SPO2 PULSE" ("-" for no reading) sends an R01
// observation, and an R40 alarm for each reading outside the limits; "alarm TEXT" sends an R40
// with that text. Waits for the station's ACK after each message; closes at the end of its input.
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Oximeter
{
    class Program
    {
        static Socket soc;
        static string ward, room, bed;

        static void Main(string[] args)
        {
            ward = args[2];
            room = args[3];
            bed = args[4];
            int spo2High = args.Length > 8 ? int.Parse(args[5]) : 100;
            int spo2Low = args.Length > 8 ? int.Parse(args[6]) : 90;
            int pulseHigh = args.Length > 8 ? int.Parse(args[7]) : 120;
            int pulseLow = args.Length > 8 ? int.Parse(args[8]) : 50;

            soc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            soc.Connect(args[0], int.Parse(args[1]));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 2);
                if (words[0] == "alarm")
                {
                    Send("R40", "OBX|1|ST|ALARM|1|" + words[1] + "\r");
                }
                else if (words.Length == 2)
                {
                    string spo2 = words[0], pulse = words[1].Trim();
                    Send("R01", "OBX|1|NM|150456^MDC_PULS_OXIM_SAT_O2^MDC|1|" + spo2 + "|262688^MDC_DIM_PERCENT^MDC|" + spo2High + "-" + spo2Low + "|N\r"
                        + "OBX|2|NM|149530^MDC_PULS_OXIM_PULS_RATE^MDC|1|" + pulse + "|264864^MDC_DIM_BEAT_PER_MIN^MDC|" + pulseHigh + "-" + pulseLow + "|N\r");
                    Limit(spo2, spo2High, spo2Low, "SpO2");
                    Limit(pulse, pulseHigh, pulseLow, "Pulse");
                }
                Thread.Sleep(1000);
            }
            soc.Close();
        }

        // the R40 alarm for a reading outside its limits
        static void Limit(string reading, int high, int low, string name)
        {
            if (reading == "-")
                return;
            int value = int.Parse(reading);
            if (value > high)
                Send("R40", "OBX|1|ST|ALARM|1|High " + name + "\r");
            if (value < low)
                Send("R40", "OBX|1|ST|ALARM|1|Low " + name + "\r");
        }

        static void Send(string trigger, string observations)
        {
            string message = "MSH|^~\\&|OXIMETER^" + bed + "^0000000000000001|||" + DateTime.Now.ToString("yyyyMMddHHmmss") + "-0000||ORU^" + trigger + "^ORU_" + trigger + "|" + DateTime.Now.Ticks + "|P|2.6\r"
                + "PV1|1|I|" + ward + "^" + room + "^" + bed + "\r" + observations;
            soc.Send(Encoding.UTF8.GetBytes(message));

            byte[] ack = new byte[100];
            int n = soc.Receive(ack);
            Console.WriteLine(Encoding.UTF8.GetString(ack, 0, n));
        }
    }
}
