/*
 * Runs the central station window. On load, a background thread accepts TCP connections and hands
 * each socket to the UI thread, which wraps it in a new Form2 tile in the flow panel. Public
 * methods list an alarm, clear every tile's selection, set the span the plot panel draws and open
 * the tile menu, whose Tag carries the tile it was opened on. Trends read from file become tiles
 * with no connection. Closing the form stops the listener, which ends the accept loop, and then
 * closes every tile.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        //the tile whose trend the plot shows
        public Form2 FormToPlot = null;

        /// <summary>
        /// Started in Form1_Load; stopping it in Form1_FormClosing makes the blocked AcceptSocket
        /// throw, which is how Listen returns.
        /// </summary>
        public TcpListener listener;

        public Thread listenThread;

        //the part of FormToPlot's trend that the plot shows
        private DateTime plotFrom;
        private DateTime plotTo;

        //class constructor
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // A missing Port setting converts to 0, which lets the system pick a free port; the
            // tests read the real one from LocalEndpoint.
            this.listener = new TcpListener(IPAddress.Any, Convert.ToInt32(ConfigurationManager.AppSettings["Port"]));
            this.listener.Start();

            this.listenThread = new Thread(Listen);
            // Background, so the thread blocked in AcceptSocket does not keep the process alive
            // after the window closes.
            this.listenThread.IsBackground = true;
            this.listenThread.Start();
        }

        // each oximeter that connects gets a tile
        private void Listen()
        {
            while (true)
            {
                Socket soc;
                try
                {
                    soc = listener.AcceptSocket();
                }
                catch
                {
                    return; // the listener was stopped
                }

                // soc is declared inside the loop, so each lambda captures its own socket;
                // BeginInvoke builds the tile on the UI thread and returns at once, so accepting
                // goes on.
                this.BeginInvoke(new Action(() => AddTile(new Form2 { soc = soc })));
            }
        }

        private void AddTile(Form2 form)
        {
            form.parent = this;
            // A form must stop being top-level before it can be added to another control's
            // Controls.
            form.TopLevel = false;
            this.flowLayoutPanel1.Controls.Add(form);
            form.Show();
        }

        public void AlarmShow(Form2 form, int number, DateTime t)
        {
            // Every bool[] field of TrendData whose slot number is true adds its field name, so a
            // slot with SensorDisconnected set lists "SensorDisconnected"; number must lie in 0 to
            // SlotsPerDay - 1.
            var alarms = typeof(TrendData).GetFields()
                .Where(f => f.FieldType == typeof(bool[]) && ((bool[])f.GetValue(form.data))[number])
                .Select(f => f.Name);

            this.AlarmList.Items.Add(t.ToString("yyyy-MM-dd HH:mm:ss") + "  W: " + form.data.Ward + " R: " + form.data.Room + " B: " + form.data.Bed + "  " + string.Join(", ", alarms));
        }

        public void Deselect_forms()
        {
            foreach (Form2 form in this.flowLayoutPanel1.Controls.OfType<Form2>())
            {
                form.IsSelected = false;
                form.BackColor = form.IsConnect ? Color.LightBlue : Color.LightGray;
            }
        }

        public void Plot_Graph(DateTime from, DateTime to)
        {
            this.plotFrom = from;
            this.plotTo = to;
            this.PlotPanel.Invalidate();
        }

        public void Show_Chart()
        {
            this.PlotPanel.Visible = true;
        }

        private void PlotPanel_Paint(object sender, PaintEventArgs e)
        {
            if (FormToPlot == null)
                return;

            TrendData data = FormToPlot.data;
            e.Graphics.DrawString("W: " + data.Ward + "  R: " + data.Room + "  B: " + data.Bed + "    SpO2 (blue)  Pulse (red)", this.Font, Brushes.Black, 2, 2);

            // Whole seconds past DateOfTrend: bounds 0 and 2 seconds in give first 0, last 2 and
            // three points; DrawSeries indexes with them, so both must fall within the series.
            int first = (int)plotFrom.Subtract(data.DateOfTrend).TotalSeconds;
            int last = (int)plotTo.Subtract(data.DateOfTrend).TotalSeconds;
            // DrawLines needs at least two points, and equal bounds would divide by zero in
            // DrawSeries.
            if (last <= first)
                return;

            DrawSeries(e.Graphics, Pens.Blue, data.SPO2, first, last);
            DrawSeries(e.Graphics, Pens.Red, data.Pulse, first, last);
        }

        // a series of 0 to 255 over the whole plot, oldest slot on the left
        private void DrawSeries(Graphics g, Pen pen, byte[] series, int first, int last)
        {
            float width = this.PlotPanel.Width - 1;
            // Value 0 maps to the bottom and 255 to the top: with height 219, value 97 lands at
            // 219 - 219 * 97 / 255 ≈ 135.7.
            float height = this.PlotPanel.Height - 1;
            PointF[] points = new PointF[last - first + 1];
            for (int i = first; i <= last; i++)
                points[i - first] = new PointF(width * (i - first) / (last - first), height - height * series[i] / 255);
            g.DrawLines(pen, points);
        }

        public void RightClick(Form2 form)
        {
            this.TileMenu.Tag = form;
            this.TileMenu.Show(form, form.PointToClient(Cursor.Position));
        }

        private void saveTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form2 form = (Form2)this.TileMenu.Tag;
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                form.serialize_data(form.data, this.saveFileDialog1.FileName);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form2 form = (Form2)this.TileMenu.Tag;
            form.Close_form(form, form, "");
        }

        private void openTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            Form2 form = new Form2();
            form.IsConnect = false;
            try
            {
                form.data = form.deserialize_data(this.openFileDialog1.FileName);
            }
            catch (SerializationException ex)
            {
                MessageBox.Show("Not a saved trend: " + ex.Message, "Open trend");
                // Only a SerializationException is reported here; the unused tile is disposed, so
                // it is never shown.
                form.Dispose();
                return;
            }
            AddTile(form);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.listener.Stop();
            // ToArray copies first, since closing a tile takes it out of Controls during the loop.
            foreach (Form2 form in this.flowLayoutPanel1.Controls.OfType<Form2>().ToArray())
                form.Close();
        }
    }
}
