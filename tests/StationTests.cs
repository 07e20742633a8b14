/*
 * Drives a real station end to end: each test shows a fresh Form1, connects loopback sockets to
 * its listener, sends HL7 ORU messages and checks the tiles, alarm list, plot and saved files that
 * follow. Tiles arrive through BeginInvoke and readers run on their own threads, so every wait
 * pumps the message loop with Application.DoEvents until a condition holds or five seconds pass.
 * Input is faked by invoking Control's protected On methods through reflection, and a timer
 * answers modal dialogs by clicking their accept buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

public class StationTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own station and listener;
    /// Dispose closes it unless the test already did.
    /// </summary>
    readonly Form1 station = new Form1();
    /// <summary>
    /// Message times are built from t0, so a tile's first reading fixes its trend day there and
    /// later slots are seconds after it.
    /// </summary>
    readonly DateTime t0 = new DateTime(2026, 12, 13, 10, 0, 0);

    public StationTests()
    {
        // Show creates the handle and raises Load, which starts the listener; BeginInvoke from the
        // accept thread needs that handle.
        station.Show();
    }

    public void Dispose()
    {
        if (!station.IsDisposed)
            station.Close();
    }

    // the reader thread invokes on the UI thread, so the test pumps while it waits
    static void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition() && watch.ElapsedMilliseconds < 5000)
            Application.DoEvents();
        // Checked again so that a timeout fails the test instead of passing silently.
        Assert.True(condition());
    }

    Socket Connect()
    {
        // Counted first, so waiting for one more tile also works when others are already there.
        int tiles = Tiles().Length;
        Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        // Reads the port the listener really bound, whatever the Port setting gave.
        client.Connect(IPAddress.Loopback, ((IPEndPoint)station.listener.LocalEndpoint).Port);
        WaitFor(() => Tiles().Length == tiles + 1);
        return client;
    }

    Form2[] Tiles()
    {
        return station.flowLayoutPanel1.Controls.OfType<Form2>().ToArray();
    }

    // sends one message and returns the station's ACK
    static string Send(Socket client, string message)
    {
        client.Send(Encoding.UTF8.GetBytes(message));
        // Receive blocks, so it runs on a pool task while this thread keeps pumping messages for
        // the station; one Receive into 100 bytes takes the whole ACK, e.g. "MSH ACK^R01^".
        Task<string> ack = Task.Run(() =>
        {
            byte[] buffer = new byte[100];
            return Encoding.UTF8.GetString(buffer, 0, client.Receive(buffer));
        });
        WaitFor(() => ack.IsCompleted);
        return ack.Result;
    }

    static string Message(string trigger, DateTime t, string observations)
    {
        // The trigger sits in the message type and the ACK echoes it, so "R40" gives "MSH
        // ACK^R40^"; PV1 carries ward ICU, room 12 and bed 3.
        return "MSH|^~\\&|OXI^SN7^0001|||" + t.ToString("yyyyMMddHHmmss") + "-0000||ORU^" + trigger + "^ORU_" + trigger + "|1|P|2.6\r"
            + "PV1|1|I|ICU^12^3\r" + observations;
    }

    static string R01(DateTime t, string spo2, string pulse)
    {
        // Limits are written high-low, so "100-90" shows on the tile as SpO2 high 100 and low 90.
        return Message("R01", t, "OBX|1|NM|150456^MDC_PULS_OXIM_SAT_O2^MDC|1|" + spo2 + "|262688^MDC_DIM_PERCENT^MDC|100-90|N\r"
            + "OBX|2|NM|149530^MDC_PULS_OXIM_PULS_RATE^MDC|1|" + pulse + "|264864^MDC_DIM_BEAT_PER_MIN^MDC|120-50|N\r");
    }

    static void Raise(Control control, string method, EventArgs e)
    {
        // The On methods are protected, so they are found with NonPublic binding on Control and
        // invoked as the event would be.
        typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    static void Click(Form2 tile, MouseButtons button)
    {
        // The tests expect the tile to react to MouseDown on its SpO2 number; the point is in that
        // label's own coordinates.
        Raise(tile.SPO2Number, "OnMouseDown", new MouseEventArgs(button, 1, 5, 5, 0));
    }

    // paints the plot into a bitmap and counts its SpO2 (blue) pixels
    int PlottedSpO2Pixels()
    {
        using (Bitmap bitmap = new Bitmap(station.PlotPanel.Width, station.PlotPanel.Height))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                Raise(station.PlotPanel, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, bitmap.Size)));
            int count = 0;
            // Only exact Color.Blue counts, which is the SpO2 pen: the caption is black and the
            // bitmap starts transparent. More pixels than half the panel width means the line runs
            // across most of it.
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                        count++;
            return count;
        }
    }

    // in a folder of its own: Mono's file dialog hangs on closing while it makes thumbnails of the images beside it
    static string TrendFile()
    {
        // A new Guid-named folder for each file, so tests never share a trend file.
        return Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, "bed.trend");
    }

    // answers each modal dialog the station opens with its accept button (as Enter does), and lists their texts
    static List<string> AnswerDialogs(Action action)
    {
        List<string> answered = new List<string>();
        // A Windows Forms timer ticks on the UI thread even inside a modal dialog's own loop, so
        // it can answer while ShowDialog blocks action.
        using (Timer timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                // ToArray copies first, since each click closes a dialog and changes OpenForms;
                // every modal form is assumed to have an AcceptButton.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    answered.Add(dialog.Text);
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();
            action();
        }
        return answered;
    }

    [Fact]
    public void Start_AConnectionBecomesATileThatStartsItsReader()
    {
        Connect();
        Form2 tile = Tiles()[0];

        Assert.Same(station, tile.parent);
        Assert.False(tile.TopLevel);
        Assert.NotNull(tile.Region);
        Assert.Equal(Color.LightBlue, tile.BackColor);
        Assert.True(tile.childThread.IsAlive);
    }

    [Fact]
    public void LiveMonitoring_ShowsBedValuesAndLimitsAndStoresOneSlotASecond()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];

        Assert.Equal("MSH ACK^R01^", Send(client, R01(t0, "85", "72")));
        Assert.Equal("MSH ACK^R01^", Send(client, R01(t0.AddSeconds(2), "96", "130")));

        Assert.Equal(new[] { "W: ICU", "R: 12", "B: 3" }, new[] { tile.Ward.Text, tile.Room.Text, tile.Bed.Text });
        Assert.Equal(new[] { "96", "130" }, new[] { tile.SPO2Number.Text, tile.PulseNumber.Text });
        Assert.Equal(new[] { "100", "90", "120", "50" }, new[] { tile.SpO2HighLimit.Text, tile.SpO2LowLimit.Text, tile.ShownPulseHighLimit.Text, tile.PulseLowLimit.Text });
        // 96 is within 100-90 and stays black; 130 is above 120 and turns red.
        Assert.Equal(Color.Black, tile.SPO2Number.ForeColor);
        Assert.Equal(Color.Red, tile.PulseNumber.ForeColor);
        // Slots 0 to 2 are in use, so NumTrend is 3.
        Assert.Equal(3, tile.data.NumTrend);
        Assert.Equal(new byte[] { 85, 96, 96 }, tile.data.SPO2.Take(3)); // an empty slot before a reading takes it
        Assert.Equal(130, tile.data.Pulse[2]);
    }

    [Fact]
    public void Reading_ADashIsNoReading()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];

        Send(client, R01(t0, "-", "72"));

        Assert.Equal("-", tile.SPO2Number.Text);
        Assert.Equal(Color.Black, tile.SPO2Number.ForeColor);
        Assert.Equal(0, tile.data.SPO2[0]);
        Assert.Equal(72, tile.data.Pulse[0]);
    }

    [Fact]
    public void Reading_AMessageCutShortOrWithoutASegmentIsAcknowledgedAndTheTileGoesOn()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];
        string reading = R01(t0, "95", "70");

        Assert.Equal("MSH ACK^R01^", Send(client, reading.Replace("PV1|1|I|ICU^12^3\r", "")));
        Assert.Equal("MSH ACK^R01^", Send(client, reading.Substring(0, reading.Length - 5))); // ends in the pulse limits "120-"
        Assert.Equal("MSH ACK^R01^", Send(client, R01(t0.AddSeconds(1), "97", "72")));

        Assert.True(tile.childThread.IsAlive);
        Assert.Equal("97", tile.SPO2Number.Text);

        Click(tile, MouseButtons.Right);
        station.closeToolStripMenuItem.PerformClick();
        WaitFor(() => !tile.childThread.IsAlive); // closing the tile still ends its reader
    }

    [Fact]
    public void Reading_OutsideTheTrendDayIsAcknowledgedAndNotStored()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];
        Send(client, R01(t0, "95", "70"));

        // Five seconds before the trend day, then one day after its start, past slot 86399: both
        // are acknowledged, and neither changes the tile or lists an alarm.
        Assert.Equal("MSH ACK^R01^", Send(client, R01(t0.AddSeconds(-5), "80", "40")));
        Assert.Equal("MSH ACK^R40^", Send(client, Message("R40", t0.AddDays(1), "OBX|1|ST|ALARM|1|Low SpO2\r")));

        Assert.Equal("95", tile.SPO2Number.Text);
        Assert.Equal(1, tile.data.NumTrend);
        Assert.Empty(station.AlarmList.Items);
    }

    [Fact]
    public void Alarm_IsListedWithTheTileAndItsAlarmsAndSelectsTheTile()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];
        Send(client, R01(t0, "95", "70"));

        Assert.Equal("MSH ACK^R40^", Send(client, Message("R40", t0.AddSeconds(1), "OBX|1|ST|ALARM|1|Sensor Disconnected\r")));

        string line = (string)Assert.Single(station.AlarmList.Items);
        Assert.Contains("10:00:01", line);
        Assert.Contains("W: ICU R: 12 B: 3", line);
        // The listed name is the TrendData field that was set, not the alarm text.
        Assert.EndsWith("SensorDisconnected", line);
        Assert.Same(tile, station.FormToPlot);
        Assert.True(station.PlotPanel.Visible);
        // The alarm also selects and plots the tile, which turns light green.
        Assert.Equal(Color.FromArgb(128, 255, 128), tile.BackColor);
    }

    [Fact]
    public void SelectAndPlot_LeftClickPlotsTheTileAndDeselectsTheOthers()
    {
        Socket client = Connect();
        Form2 monitored = Tiles()[0];
        Send(client, R01(t0, "95", "70"));
        Send(client, R01(t0.AddSeconds(1), "97", "72"));
        Connect();
        Form2 empty = Tiles()[1];

        Click(monitored, MouseButtons.Left);
        Assert.Same(monitored, station.FormToPlot);
        Assert.True(station.PlotPanel.Visible);
        // Two readings a second apart give a line across the panel.
        Assert.True(PlottedSpO2Pixels() > station.PlotPanel.Width / 2);

        Click(empty, MouseButtons.Left);
        Assert.Same(empty, station.FormToPlot);
        Assert.Equal(Color.LightBlue, monitored.BackColor);
        Assert.False(monitored.IsSelected);
        // A tile with no reading draws no SpO2 line.
        Assert.Equal(0, PlottedSpO2Pixels());
    }

    [Fact]
    public void RightClick_SaveTrendWritesTheTileTrend()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];
        Send(client, R01(t0, "95", "70"));
        string file = TrendFile();

        Click(tile, MouseButtons.Right);
        Assert.True(station.TileMenu.Visible);
        station.saveFileDialog1.FileName = file;
        // Only the save dialog opens; the file is then read back with deserialize_data.
        Assert.Single(AnswerDialogs(() => station.saveTrendToolStripMenuItem.PerformClick()));

        TrendData saved = tile.deserialize_data(file);
        Assert.Equal("ICU", saved.Ward);
        Assert.Equal(95, saved.SPO2[0]);
    }

    [Fact]
    public void RightClick_CloseRemovesTheTileAndEndsItsReader()
    {
        Connect();
        Form2 tile = Tiles()[0];

        Click(tile, MouseButtons.Right);
        station.closeToolStripMenuItem.PerformClick();

        Assert.Empty(Tiles());
        // Join returning true means the reader ended within two seconds.
        Assert.True(tile.childThread.Join(2000));
    }

    [Fact]
    public void OpenTrend_AddsADisconnectedTileWhoseClickPlotsTheSavedTrend()
    {
        TrendData data = new TrendData { DateOfTrend = t0, NumTrend = 3, Ward = "CCU", Room = "4", Bed = "2" };
        data.SPO2[0] = data.SPO2[1] = data.SPO2[2] = 97;
        string file = TrendFile();
        // serialize_data is an instance method, so a tile that is never shown writes the file.
        new Form2().serialize_data(data, file);

        station.openFileDialog1.FileName = file;
        AnswerDialogs(() => station.openTrendToolStripMenuItem.PerformClick());

        Form2 tile = Assert.Single(Tiles());
        Assert.False(tile.IsConnect);
        Assert.Equal(Color.LightGray, tile.BackColor);
        Assert.Equal(new[] { "W: CCU", "R: 4", "B: 2" }, new[] { tile.Ward.Text, tile.Room.Text, tile.Bed.Text });
        Click(tile, MouseButtons.Left);
        Assert.Same(tile, station.FormToPlot);
        Assert.True(PlottedSpO2Pixels() > station.PlotPanel.Width / 2);
    }

    [Fact]
    public void OpenTrend_AFileTheBinderRefusesIsToldAndTheStationGoesOn()
    {
        string file = TrendFile();
        using (FileStream stream = File.Create(file))
            new BinaryFormatter().Serialize(stream, new Hashtable());

        station.openFileDialog1.FileName = file;
        List<string> dialogs = AnswerDialogs(() => station.openTrendToolStripMenuItem.PerformClick());

        // The open dialog comes first, then the message box captioned "Open trend"; no tile is
        // added, and Connect shows the listener still accepts.
        Assert.Equal(2, dialogs.Count);
        Assert.Equal("Open trend", dialogs[1]);
        Assert.Empty(Tiles());
        Connect();
    }

    [Fact]
    public void ClosedConnection_TurnsTheTileLightGrayAndTheStationGoesOn()
    {
        Socket client = Connect();
        Form2 tile = Tiles()[0];
        Send(client, R01(t0, "95", "70"));
        int coloredOn = 0;
        tile.BackColorChanged += (s, e) => coloredOn = System.Threading.Thread.CurrentThread.ManagedThreadId;

        client.Close();

        // Closing the client ends the reader, and the tile turns light gray like a disconnected
        // tile.
        WaitFor(() => !tile.childThread.IsAlive && tile.BackColor == Color.LightGray);
        Assert.False(tile.IsConnect);
        Assert.Equal(Color.LightGray, tile.BackColor);
        Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, coloredOn); // on the UI thread, not the reader's
        Connect();
    }

    [Fact]
    public void Exit_ClosingTheStationClosesEveryTileAndEndsItsReader()
    {
        Connect();
        Connect();
        Form2[] tiles = Tiles();

        station.Close();

        // Closing the station disposes every tile, and each reader ends within two seconds.
        Assert.All(tiles, tile => Assert.True(tile.IsDisposed && tile.childThread.Join(2000)));
    }
}
