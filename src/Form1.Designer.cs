namespace WindowsFormsApplication1
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.PlotPanel = new System.Windows.Forms.Panel();
            this.AlarmList = new System.Windows.Forms.ListBox();
            this.TileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.TileMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1084, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openTrendToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openTrendToolStripMenuItem
            // 
            this.openTrendToolStripMenuItem.Name = "openTrendToolStripMenuItem";
            this.openTrendToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openTrendToolStripMenuItem.Text = "Open trend...";
            this.openTrendToolStripMenuItem.Click += new System.EventHandler(this.openTrendToolStripMenuItem_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(784, 417);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // PlotPanel
            // 
            this.PlotPanel.BackColor = System.Drawing.Color.White;
            this.PlotPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PlotPanel.Location = new System.Drawing.Point(0, 441);
            this.PlotPanel.Name = "PlotPanel";
            this.PlotPanel.Size = new System.Drawing.Size(784, 220);
            this.PlotPanel.TabIndex = 2;
            this.PlotPanel.Visible = false;
            this.PlotPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PlotPanel_Paint);
            // 
            // AlarmList
            // 
            this.AlarmList.Dock = System.Windows.Forms.DockStyle.Right;
            this.AlarmList.Location = new System.Drawing.Point(784, 24);
            this.AlarmList.Name = "AlarmList";
            this.AlarmList.Size = new System.Drawing.Size(300, 637);
            this.AlarmList.TabIndex = 3;
            // 
            // TileMenu
            // 
            this.TileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveTrendToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.TileMenu.Name = "TileMenu";
            this.TileMenu.Size = new System.Drawing.Size(137, 48);
            // 
            // saveTrendToolStripMenuItem
            // 
            this.saveTrendToolStripMenuItem.Name = "saveTrendToolStripMenuItem";
            this.saveTrendToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveTrendToolStripMenuItem.Text = "Save trend...";
            this.saveTrendToolStripMenuItem.Click += new System.EventHandler(this.saveTrendToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 661);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.PlotPanel);
            this.Controls.Add(this.AlarmList);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Central Station";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TileMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem openTrendToolStripMenuItem;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        public System.Windows.Forms.Panel PlotPanel;
        public System.Windows.Forms.ListBox AlarmList;
        public System.Windows.Forms.ContextMenuStrip TileMenu;
        public System.Windows.Forms.ToolStripMenuItem saveTrendToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        public System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
