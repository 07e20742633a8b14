/*
 * Shows one monitored device's SpO2 and pulse readings in a borderless, rounded tile and records
 * them into a TrendData, one slot per second. When IsConnect is true, Load starts a background
 * reader that loops on the socket. It parses R01 reading messages and R40 alarm messages into the
 * data arrays, answers them with ACK strings, and marshals label updates and alarm notices onto
 * the UI thread through the Invoke wrappers. The TextChanged handlers turn a number red when it
 * falls outside the limits the reader stored, and a mouse press selects the tile and asks the
 * parent Form1 to plot its trend. The caller must set parent, and soc when live, before the form
 * loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;
using System.Timers;
using System.Runtime.InteropServices;



namespace WindowsFormsApplication1
{
    public partial class Form2 : Form 
    {
        //a delegate
        private delegate void SetTextCallback(Form form, Control ctrl, string text);
        /// <summary>
        /// Matches the signature of Add_Alarm and Select_this_form, so each of them can re-invoke
        /// itself on the UI thread.
        /// </summary>
        private delegate void AlarmCallback(Form form, Control ctrl, int number, DateTime t);
        private delegate void SetTextCallback2(Form form, Control ctrl);


        //define the reference to the class
        public Form1 parent = null;

        /// <summary>
        /// Read by the reader thread and written to for ACKs; it must already be connected before
        /// Load when IsConnect is true, because Load starts the reader at once.
        /// </summary>
        public Socket soc;

        public int enable;

        public DateTime start;
        public DateTime windowstime;
        /// <summary>
        /// These limits are parsed from each R01 message, and the TextChanged handlers compare the
        /// shown numbers against them; they stay 0 until the first R01 arrives.
        /// </summary>
        public int PulseHL;
        public int PulseLL;
        public int SpO2HL;
        public int SpO2LL;
        public int count;

        
        /// <summary>
        /// Set true when this tile becomes the one the parent plots.
        /// </summary>
        public bool IsSelected = false;
        /// <summary>
        /// Picks the live or the stored-data path in Load; the reader sets it false when its loop
        /// ends.
        /// </summary>
        public bool IsConnect = true;

        
        //define a thread
        public ThreadStart childref;
        /// <summary>
        /// Runs getdata; FormClosing aborts it.
        /// </summary>
        public Thread childThread;

        /// <summary>
        /// Load sets SynchronizingObject to this form, so Elapsed runs on the UI thread; FormClosed
        /// stops the timer.
        /// </summary>
        System.Timers.Timer myTimer = new System.Timers.Timer();

        /// <summary>
        /// Series indexed by trend slot: DateOfTrend is the time of slot 0, and NumTrend is the
        /// number of slots covered so far.
        /// </summary>
        public TrendData data = new TrendData();

        /// <summary>
        /// Stays true until the first parsed message anchors DateOfTrend and fills in the tile's
        /// identity.
        /// </summary>
        public bool FirstTime = true;

        /// <summary>
        /// GDI call that returns a region handle for a rectangle whose corners are rounded by an
        /// ellipse of the given width and height; Load uses it to clip the tile.
        /// </summary>
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse); //Windows GDI's call




        //class constructor
        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Activated(object sender, EventArgs e)
        {
            // The focus colours overwrite whatever background Load or a selection set.
            this.BackColor = Color.Red;
        }

        private void Form2_Deactivate(object sender, EventArgs e)
        {
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Taking focus fires Activated, which turns the tile red.
        /// </summary>
        private void Form2_MouseHover(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void Ward_Click(object sender, EventArgs e)
        {

        }

        private void Spo2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hooks up the timer, then either starts live reading or shows stored data, then wires
        /// mouse presses and shapes the tile.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            myTimer.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);
            myTimer.SynchronizingObject = this;
            myTimer.Start();
            // Called once directly so the handler runs at load without waiting for the first tick.
            DisplayTimeEvent(null, null);

            if (this.IsConnect)
            {
                // The reader thread is started before the fields below are set.
                this.childref = new ThreadStart(getdata);
                this.childThread = new Thread(childref);

                // Start the thread
                this.childThread.Start();

                this.count = 0;
                this.enable = 1;

                this.BackColor = Color.LightBlue;
                this.data.DateOfTrend = System.DateTime.Now;
                // NumTrend 0 means a plot made before any reading covers no slots; getdata
                // replaces this DateOfTrend with the first message's time stamp.
                this.data.NumTrend = 0;
            }
            else
            {
                // Offline tile: shows ward, bed and room from the stored data, and "-" in the
                // number labels, which the TextChanged handlers treat as no value and draw black.
                this.BackColor = Color.LightGray;
                this.Ward.Text = "W: " + this.data.Ward;
                this.Bed.Text = "B: " + this.data.Bed;
                this.Room.Text = "R: " + this.data.Room;
                this.Spo2.Text = "";
                this.SPO2Number.Text = "-";
                this.Pulse.Text = "";
                this.PulseNumber.Text = "-";
            }

            foreach (Control c in this.Controls)
            {

                // Lets a press on any label select the tile just like a press on the background;
                // only controls present at this point are hooked.
                c.MouseDown += Tile_MouseDown;

            }

            FormBorderStyle = FormBorderStyle.None;
            // The region is built from the size at this moment, so a later resize does not reshape
            // it.
            this.Region = System.Drawing.Region.FromHrgn(CreateRoundRectRgn(0, 0, this.Width, this.Height, 10, 10));
            
            
            this.SPO2Number.ForeColor = Color.Black;
            

            

        }

        


        



        // display data from the parser
        private void getdata()
        {
            enable = 1;
            // Each pass handles one Receive; the loop ends only on "error", which get_string
            // returns on a failure, a 4-second timeout or a closed connection.
            while (true)
            {
                String returndata;
                returndata = get_string(soc);
                    

                // Only messages naming R01 or R40 are parsed; any other text except "error" gets
                // the R01 ACK.
                if (returndata.Contains("R01") || returndata.Contains("R40"))
                {

                    try
                    {
                        string[] returndata_FirstSplitted, splitparse1, splitparse2, splitparse3;
                        string DeviceName, SerialNumber, WardString, RoomString, BedString;
                    
                        string year_string, month_string, day_string, hour_string, minute_string, second_string;
                        DateTime time_stamp;
                        int alarm_counter;
                        bool alarm_continue;
                        int trendSlot;

                        //We separate the message into 3  
                        String[] split = { "\\&|" };

                        // The text after the first "\&|" holds the device fields: split on '^',
                        // part 0 is the device name and part 1 the serial number.
                        returndata_FirstSplitted = returndata.Split(split, StringSplitOptions.None);

                        String stringToSplit = returndata_FirstSplitted[1];

                        char[] charSeparators = new char[] { '^' };
                        splitparse1 = stringToSplit.Split(charSeparators);

                        DeviceName = splitparse1[0];
                        SerialNumber = splitparse1[1];



                        year_string = "";
                        month_string = "";
                        day_string = "";
                        hour_string = "";
                        minute_string = "";
                        second_string = "";


                        split = new string[] { "|||" };
                        // The same segment split on "|||" puts the time stamp digits at the start
                        // of part 1: characters 0–3 are the year, 4–5 the month, 6–7 the day, 8–9
                        // the hour, 10–11 the minute and 12–13 the second.
                        splitparse1 = stringToSplit.Split(split, StringSplitOptions.None);

                        year_string = year_string + splitparse1[1][0] + splitparse1[1][1] + splitparse1[1][2] + splitparse1[1][3];
                        month_string = month_string + splitparse1[1][4] + splitparse1[1][5];
                        day_string = day_string + splitparse1[1][6] + splitparse1[1][7];
                        hour_string = hour_string + splitparse1[1][8] + splitparse1[1][9];
                        minute_string = minute_string + splitparse1[1][10] + splitparse1[1][11];
                        second_string = second_string + splitparse1[1][12];
                        // The second may be a single digit followed by '-': characters 12–13
                        // reading "7-" give second 7, and "42" gives 42.
                        if (splitparse1[1][13] != '-')
                        {
                            second_string = second_string + splitparse1[1][13];
                        }

                        // Preset to the local time, so a stamp that fails to convert or forms no
                        // valid date leaves this value.
                        time_stamp = System.DateTime.Now;
                        try
                        {
                            time_stamp = new System.DateTime(Convert.ToInt16(year_string), Convert.ToInt16(month_string), Convert.ToInt16(day_string), Convert.ToInt16(hour_string), Convert.ToInt16(minute_string), Convert.ToInt16(second_string));
                        }
                        catch (Exception)
                        { }


                        // get the deviceName, ward, room and bed names and setText

                        split = new String[] { "PV1|1|I|" };
                        // Takes the text after "PV1|1|I|" up to the first carriage return and
                        // splits it on '^' into ward, room and bed; the R01 branch later reuses
                        // this split array.
                        returndata_FirstSplitted = returndata.Split(split, StringSplitOptions.None);
                        String returndata_2ndpart = returndata_FirstSplitted[1];
                        split = new String[] { "\r" };
                        splitparse3 = returndata_2ndpart.Split(split, StringSplitOptions.None);
                        String returndata_2ndpart2 = splitparse3[0];
                        split = new String[] { "^" };
                        splitparse2 = returndata_2ndpart2.Split(split, StringSplitOptions.None);
                        WardString = splitparse2[0];
                        RoomString = splitparse2[1];
                        BedString = splitparse2[2];

                        // Only the first message fixes slot 0 at its own time stamp and sets ward,
                        // room and bed; later messages never change them.
                        if (FirstTime)
                        {
                            FirstTime = false;
                            data.DateOfTrend = time_stamp;
                        
                            trendSlot = 0;
                            //put this message into trend saver
                            data.DeviceName = DeviceName;
                            data.SerialNumber = SerialNumber;
                            data.Ward = WardString;
                            data.Room = RoomString;
                            data.Bed = BedString;
                            //ward room and bed  
                            setText(this, Ward, "W: " + WardString);
                            setText(this, Room, "R: " + RoomString);
                            setText(this, Bed, "B: " + BedString);
                        }
                        else
                        {


                            // The slot is the whole seconds since slot 0, truncated: a stamp 90.6
                            // s later gives slot 90, and an earlier stamp gives a negative slot.
                            trendSlot = ((int)time_stamp.Subtract(data.DateOfTrend).TotalSeconds);
                        }

                        // The slot must lie inside each series array; otherwise the message is
                        // acknowledged and skipped.
                        if (!IsTrendSlot(trendSlot, data.SPO2, data.Pulse, data.HighSPO2, data.LowSPO2, data.HighPulse, data.LowPulse,
                            data.BatteryLow, data.LowPerfusion, data.SensorDefect, data.SensorOfPatient, data.SensorDisconnected,
                            data.TooMuchLight, data.InsufficientLight, data.InterferenceDetected))
                        {
                            if (returndata.Contains("R40"))
                                send_string("MSH ACK^R40^", soc);
                            if (returndata.Contains("R01"))
                                send_string("MSH ACK^R01^", soc);
                            continue;
                        }



                        // handle R40 message
                        if (returndata.Contains("R40"))
                        {
                            // Each alarm phrase found sets its flag at the slot, and alarm_counter
                            // ends as the number of the last listed phrase matched: "Low SpO2"
                            // plus "Low Battery" gives 5. It is only compared against zero.
                            alarm_counter = 0;
                            alarm_continue = false;
                            if (returndata.Contains("High SpO2"))
                            {
                                data.HighSPO2[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 1;
                            };

                            if (returndata.Contains("Low SpO2"))
                            {
                                data.LowSPO2[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 2;
                            };
                            if (returndata.Contains("High Pulse"))
                            {
                                data.HighPulse[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 3;
                            };
                            if (returndata.Contains("Low Pulse"))
                            {
                                data.LowPulse[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 4;
                            };

                            if (returndata.Contains("Low Battery"))
                            {
                                data.BatteryLow[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 5;
                            };
                            if (returndata.Contains("Low Perfusion"))
                            {
                                data.LowPerfusion[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 6;
                            };
                            if (returndata.Contains("Sensor Defect"))
                            {
                                data.SensorDefect[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 7;
                            };
                            if (returndata.Contains("Sensor Off Patient"))
                            {
                                data.SensorOfPatient[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 8;
                            };
                            if (returndata.Contains("Sensor Disconnected"))
                            {
                                data.SensorDisconnected[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 9;
                            };
                            if (returndata.Contains("Too Much Light"))
                            {
                                data.TooMuchLight[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 10;
                            };
                            if (returndata.Contains("Insufficient Light"))
                            {
                                data.InsufficientLight[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 11;
                            };
                            if (returndata.Contains("Interference Detected"))
                            {
                                data.InterferenceDetected[trendSlot] = true;
                                alarm_continue = true;
                                alarm_counter = 12;
                            };

                            // Both values are set together, so either both calls run or neither;
                            // the parent is told of the alarm first, then the tile is selected.
                            // Invoke holds the reader until the UI thread has finished.
                            if (alarm_continue == true)
                            {
                                Add_Alarm(this, this, trendSlot, time_stamp);
                            }

                            if (alarm_counter != 0)
                            {
                                Select_this_form(this, this, trendSlot, time_stamp);
                            }

                            send_string("MSH ACK^R40^", soc);

                        }


                    

                        // handle R01 message
                        if (returndata.Contains("R01"))
                        {
                            // NumTrend grows to cover the highest slot seen: slot 59 makes it at
                            // least 60, while a lower slot leaves it unchanged.
                            if (data.NumTrend < trendSlot + 1)
                                data.NumTrend = trendSlot + 1;
                            String stringToSplitOne = returndata_FirstSplitted[1];

                            //spo2
                            String[] stringToSplitOne1 = { "MDC_PULS_OXIM_SAT_O2^MDC|" };

                            // The part after the SpO2 identifier, split on '|', holds the value at
                            // index 1 and the limits, as "high-low", at index 3.
                            splitparse1 = stringToSplitOne.Split(stringToSplitOne1, StringSplitOptions.None);

                            String spo2data = splitparse1[1];

                            char[] charSeparatorsone = new char[] { '|' };
                            splitparse2 = spo2data.Split(charSeparatorsone);

                            String spo2 = splitparse2[1];

                            // A "-" leaves the slot at its earlier value, but the label still
                            // shows "-".
                            if (spo2 != "-")
                                data.SPO2[trendSlot] = Convert.ToByte(spo2);

                            String spo2limits = splitparse2[3];//limit is here

                            charSeparatorsone = new char[] { '-' };

                            // Limits of "100-90" split into "100" at index 0, the high limit, and
                            // "90" at index 1, the low limit.
                            splitparse3 = spo2limits.Split(charSeparatorsone);

                            string sp02LowLimit = splitparse3[1];

                            string sp02HighLimit = splitparse3[0];



                            //pulse

                            String[] stringToSplitOne2 = { "_RATE^MDC|" };

                            // The pulse fields come from the part after the first "_RATE^MDC|",
                            // with the same layout as the SpO2 fields.
                            splitparse1 = stringToSplitOne.Split(stringToSplitOne2, StringSplitOptions.None);

                            String pulsedata = splitparse1[1];

                            charSeparatorsone = new char[] { '|' };
                            splitparse2 = pulsedata.Split(charSeparatorsone);

                            String pulselimits = splitparse2[3];//limit is here

                            charSeparatorsone = new char[] { '-' };

                            splitparse3 = pulselimits.Split(charSeparatorsone);

                            string pulseLowLimit = splitparse3[1];

                            string pulseHighLimit = splitparse3[0];

                            String pulse = splitparse2[1];
                            if (pulse != "-")
                                data.Pulse[trendSlot] = Convert.ToByte(pulse);

                            // Fills a one-slot gap backwards: if slot 9 holds 0 for both series
                            // and slot 10 holds SpO2 97 and pulse 72, slot 9 becomes 97 and 72.
                            if (trendSlot > 0)
                                if (data.Pulse[trendSlot - 1] == 0 && data.SPO2[trendSlot - 1] == 0 && data.SPO2[trendSlot] != 0 && data.Pulse[trendSlot] != 0)
                                {
                                    data.Pulse[trendSlot - 1] = data.Pulse[trendSlot];
                                    data.SPO2[trendSlot - 1] = data.SPO2[trendSlot];
                                }

                            // The limits are stored before the numbers are set below, so the
                            // TextChanged handlers, which run on the UI thread during Invoke,
                            // compare against this message's limits.
                            PulseHL = Convert.ToInt16(pulseHighLimit);

                            PulseLL = Convert.ToInt16(pulseLowLimit);

                            SpO2HL = Convert.ToInt16(sp02HighLimit);

                            SpO2LL = Convert.ToInt16(sp02LowLimit);

                            data.PulseHL = pulseHighLimit;
                            data.PulseLL = pulseLowLimit;
                            data.SPO2HL = sp02HighLimit;
                            data.SPO2LL = sp02LowLimit;


                            setText(this, PulseLowLimit, pulseLowLimit);
                            // The pulse high limit goes to the ShownPulseHighLimit label; nothing
                            // here writes the PulseHighLimit label.
                            setText(this, ShownPulseHighLimit, pulseHighLimit);//two pulse high limit
                            setText(this, SpO2HighLimit, sp02HighLimit);
                            setText(this, SpO2LowLimit, sp02LowLimit);

                            setText(this, PulseNumber, pulse);

                            setText(this, SPO2Number, spo2);





                            send_string("MSH ACK^R01^", soc);
                        }
                    }
                    catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
                    {
                        // a message cut short or without a segment that the parser reads: acknowledged as an unknown one
                        send_string("MSH ACK^R01^", soc);
                    }


                    if (returndata == "error")
                        break;
                }
                else
                {
                    if (returndata == "error")
                    {
                        break;

                    }
                    else//ok or unknown
                    {
                        send_string("MSH ACK^R01^", soc);
                    }
                }
            }
            // Once the loop ends, the tile marks itself as disconnected and is repainted gray on
            // the UI thread.
            this.IsConnect = false;
            try
            {
                this.BeginInvoke(new Action(() => this.BackColor = Color.LightGray));
            }
            catch (InvalidOperationException)
            {
                // the tile was closed meanwhile: under Mono the reader can outlive the Abort of Form2_FormClosing
                // (hence BeginInvoke, which waits on no message loop that may be gone)
            }
        }


        /// <summary>
        /// True only when index is non-negative and below the Count of each series, and a null
        /// series rejects it; with arrays of 3600 entries, 3599 passes and 3600 fails.
        /// </summary>
        private static bool IsTrendSlot(int index, params System.Collections.ICollection[] series)
        {
            if (index < 0)
                return false;
            foreach (System.Collections.ICollection s in series)
                if (s == null || index >= s.Count)
                    return false;
            return true;
        }

        private void DisplayTimeEvent(object source, ElapsedEventArgs e)
        {
        }

        private void Form2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer ends further Elapsed calls after the tile is gone.
            myTimer.Stop();

        }

        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the reader before the form is gone, so it no longer posts to the tile's
            // controls.
            if (childThread != null)
                childThread.Abort();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Closing runs FormClosing, which aborts the reader, and then FormClosed, which stops
            // the timer.
            this.Close();
        }

        /// <summary>
        /// Returns the text of one Receive call, or "error" when the call throws, including on
        /// timeout, or when the peer has closed the connection.
        /// </summary>
        String get_string(Socket soc)
        {
            byte[] recv= new byte[5000];
            // After 4000 ms with no data, Receive throws, this method returns "error", and the
            // reader loop ends.
            soc.ReceiveTimeout = 4000;
            //receive data
            int recvBytes;
            try
            {
                // One call reads at most 5000 bytes, and getdata treats the bytes of each call as
                // one message.
                recvBytes = soc.Receive(recv);

            }
            catch
            {
                return "error";
            }
            if (recvBytes == 0)
                return "error"; // the oximeter closed the connection

            char[] chars = new char[recvBytes];
            Decoder d = Encoding.UTF8.GetDecoder();
            // Decodes as UTF-8 into an array sized to the byte count, which UTF-8 never exceeds in
            // characters.
            d.GetChars(recv, 0, recvBytes, chars, 0);
            System.String returndata = new System.String(chars);

            return returndata;
        }


        /// <summary>
        /// Off the UI thread, this re-enters itself through Invoke, which waits until the UI thread
        /// has set Text; any exception is caught and dropped, so the reader keeps running.
        /// </summary>
        public void setText(Form form, Control ctrl, string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.

            try
            {

                if (ctrl.InvokeRequired)
                {
                    SetTextCallback d = new SetTextCallback(setText);
                    ctrl.Invoke(d, form, ctrl, text);
                }
                else
                {
                    ctrl.Text = text;
                }
            }
            catch (Exception)
            {


            }
        }


        /// <summary>
        /// Tests InvokeRequired on ctrl but invokes on form; the form is closed on its own thread.
        /// </summary>
        public void Close_form(Form form, Control ctrl, string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (ctrl.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Close_form);
                form.Invoke(d, new object[] { form, ctrl, text });
            }
            else
            {
                form.Close();
            }
        }

        /// <summary>
        /// On the UI thread, passes this tile, the trend slot and the time stamp to
        /// parent.AlarmShow, so parent must be set.
        /// </summary>
        public void Add_Alarm(Form form, Control ctrl, int number, DateTime t)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (ctrl.InvokeRequired)
            {
                AlarmCallback d = new AlarmCallback(Add_Alarm);
                form.Invoke(d, new object[] { form, ctrl, number, t });
            }
            else
            {
                (form as Form2).parent.AlarmShow(form as Form2, number, t);
            }
        }

        /// <summary>
        /// On the UI thread, selects the tile and then calls Show_Chart again after Select_this has
        /// already called it.
        /// </summary>
        public void Select_this_form(Form form, Control ctrl, int number, DateTime t)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (ctrl.InvokeRequired)
            {
                AlarmCallback d = new AlarmCallback(Select_this_form);
                form.Invoke(d, new object[] { form, ctrl, number, t });
            }
            else
            {
                (form as Form2).Select_this();
                parent.Show_Chart();
            }

        }

        /// <summary>
        /// Encodes the text as UTF-8 and passes it to a single Send call.
        /// </summary>
        void send_string(string op, Socket soc)
        {
            byte[] send;
            send = Encoding.UTF8.GetBytes(op);
            soc.Send(send);
        }


        /// <summary>
        /// The parent clears its selection and this tile becomes FormToPlot; the plotted range runs
        /// from DateOfTrend to NumTrend − 1 seconds later, so NumTrend 60 covers slots 0–59.
        /// </summary>
        public void Select_this()
        {
            parent.Deselect_forms();

            parent.FormToPlot = this;

            parent.Plot_Graph(data.DateOfTrend, data.DateOfTrend.AddSeconds(data.NumTrend - 1));
            parent.Show_Chart();
            IsSelected = true;
            // Light green stays until a focus change makes Activated or Deactivate repaint the
            // tile.
            this.BackColor = Color.FromArgb(128, 255, 128); // This is 128, 255, 128 /*LightGreen*/;

        }

        /// <summary>
        /// Shared by the tile and its labels: the left button repeats the steps of Select_this, the
        /// right button hands the tile to parent.RightClick, and other buttons do nothing.
        /// </summary>
        private void Tile_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Left")
            { 
                parent.Deselect_forms();

                parent.FormToPlot = this;

                parent.Plot_Graph(data.DateOfTrend, data.DateOfTrend.AddSeconds(data.NumTrend - 1));
                parent.Show_Chart();
                IsSelected = true;
                this.BackColor = Color.FromArgb(128,255,128); // This is 128, 255, 128 /*LightGreen*/;
            }
            if (e.Button.ToString() == "Right")
            {
                parent.RightClick(this);
            }

        }

        private void PatientName_TextChanged(object sender, EventArgs e)
        {

        }

        private void Form2_Click(object sender, MouseEventArgs e)
        {

        }

        private void Spo2_MouseClick(object sender, MouseEventArgs e)
        {
            
        }

        private void Form2_Click(object sender, EventArgs e)
        {

        }

        private void Form2_MouseDown(object sender, MouseEventArgs e)
        {
            
            // Forwards presses on the form's own background; Load hooks the labels directly.
            Tile_MouseDown(sender, e);
        }

        private void SPO2Number_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The number turns red only when it is outside the range SpO2LL to SpO2HL inclusive: with
        /// limits 100 and 90, 88 is red and 90 stays black. Text other than "-" must convert to
        /// Int16.
        /// </summary>
        private void SPO2Number_TextChanged(object sender, EventArgs e)
        {
            this.SPO2Number.ForeColor = Color.Black;
            if (this.SPO2Number.Text != "-")
            {
                int t = Convert.ToInt16(this.SPO2Number.Text);
                if (t > this.SpO2HL)
                    this.SPO2Number.ForeColor = Color.Red;
                if (t < this.SpO2LL)
                    this.SPO2Number.ForeColor = Color.Red;
            }
            else
            {
                this.SPO2Number.ForeColor = Color.Black;
            }



        }

        /// <summary>
        /// Creates or overwrites the file, with no sharing while it is open.
        /// </summary>
        public void serialize_data(TrendData data, string filename)
        {
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None);
            formatter.Serialize(stream, data);
            stream.Close();
        }

        /// <summary>
        /// Reads a trend back through TrendDataBinder; the stream is closed in finally even when
        /// the binder rejects a type.
        /// </summary>
        public TrendData deserialize_data(string filename)
        {
            TrendData data;
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new TrendDataBinder();
            Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None);
            try
            {
                data = (TrendData)formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            return data;
        }

        // only lets the trend types and plain values through when reading a saved trend
        private sealed class TrendDataBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type from its name and assembly; a type that cannot be found or is not
            /// allowed throws SerializationException, which stops the whole Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Type not allowed: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are checked by element type, and generics by each type argument: int[][]
            /// comes down to int and is allowed, List&lt;string&gt; is allowed, and
            /// Dictionary&lt;string, Form&gt; fails on Form.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.Assembly == typeof(TrendData).Assembly)
                    return true;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(object))
                    return true;
                if (type.IsGenericType && (type.Namespace == "System.Collections.Generic" || type.GetGenericTypeDefinition() == typeof(Nullable<>)))
                    return type.GetGenericArguments().All(IsAllowed);
                return false;
            }
        }

        /// <summary>
        /// Same colouring as the SpO2 number, using PulseLL and PulseHL.
        /// </summary>
        private void PulseNumber_TextChanged(object sender, EventArgs e)
        {
            PulseNumber.ForeColor = Color.Black;
            if (this.PulseNumber.Text != "-")
            {
                int t = Convert.ToInt16(PulseNumber.Text);
                if (t > PulseHL)
                    PulseNumber.ForeColor = Color.Red;
                if (t < PulseLL)
                    PulseNumber.ForeColor = Color.Red;
            }
            else
            {
                PulseNumber.ForeColor = Color.Black;
            }


        }

        private void PulseHighLimit_Click(object sender, EventArgs e)
        {

        }




    }
}
