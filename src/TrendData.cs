/*
 * Holds one bed's day as parallel per-second arrays indexed by whole seconds past DateOfTrend,
 * plus the bed's identity and limits as text. It is binary-serialized to save and open trends, and
 * the station lists every bool[] field by name as an alarm.
 */
using System;

namespace WindowsFormsApplication1
{
    // one bedside oximeter's trend: one slot a second for one day, from DateOfTrend on
    [Serializable]
    public class TrendData
    {
        /// <summary>
        /// 86400 slots, indexes 0 to 86399.
        /// </summary>
        public const int SlotsPerDay = 24 * 60 * 60;

        public DateTime DateOfTrend;
        /// <summary>
        /// Slots in use from slot 0: the tests expect 3 after readings at 0 and 2 seconds.
        /// </summary>
        public int NumTrend;

        public string DeviceName;
        public string SerialNumber;
        public string Ward;
        public string Room;
        public string Bed;

        public string PulseHL;
        public string PulseLL;
        public string SPO2HL;
        public string SPO2LL;

        public byte[] SPO2 = new byte[SlotsPerDay];
        public byte[] Pulse = new byte[SlotsPerDay];

        // alarm series
        public bool[] HighSPO2 = new bool[SlotsPerDay];
        public bool[] LowSPO2 = new bool[SlotsPerDay];
        public bool[] HighPulse = new bool[SlotsPerDay];
        public bool[] LowPulse = new bool[SlotsPerDay];
        public bool[] BatteryLow = new bool[SlotsPerDay];
        public bool[] LowPerfusion = new bool[SlotsPerDay];
        public bool[] SensorDefect = new bool[SlotsPerDay];
        public bool[] SensorOfPatient = new bool[SlotsPerDay];
        public bool[] SensorDisconnected = new bool[SlotsPerDay];
        public bool[] TooMuchLight = new bool[SlotsPerDay];
        public bool[] InsufficientLight = new bool[SlotsPerDay];
        public bool[] InterferenceDetected = new bool[SlotsPerDay];
    }
}
