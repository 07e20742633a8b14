namespace WindowsFormsApplication1
{
    partial class Form2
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
            this.Spo2 = new System.Windows.Forms.Label();
            this.SPO2Number = new System.Windows.Forms.Label();
            this.Ward = new System.Windows.Forms.Label();
            this.Pulse = new System.Windows.Forms.Label();
            this.PulseNumber = new System.Windows.Forms.Label();
            this.Room = new System.Windows.Forms.Label();
            this.Bed = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SpO2HighLimit = new System.Windows.Forms.Label();
            this.SpO2LowLimit = new System.Windows.Forms.Label();
            this.PulseHighLimit = new System.Windows.Forms.Label();
            this.PulseLowLimit = new System.Windows.Forms.Label();
            this.ShownPulseHighLimit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Spo2
            // 
            this.Spo2.AutoSize = true;
            this.Spo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Spo2.Location = new System.Drawing.Point(2, 51);
            this.Spo2.Name = "Spo2";
            this.Spo2.Size = new System.Drawing.Size(60, 20);
            this.Spo2.TabIndex = 1;
            this.Spo2.Text = "SPO2:";
            this.Spo2.Click += new System.EventHandler(this.Spo2_Click);
            this.Spo2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spo2_MouseClick);
            // 
            // SPO2Number
            // 
            this.SPO2Number.AutoSize = true;
            this.SPO2Number.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.SPO2Number.Location = new System.Drawing.Point(55, 36);
            this.SPO2Number.Name = "SPO2Number";
            this.SPO2Number.Size = new System.Drawing.Size(108, 55);
            this.SPO2Number.TabIndex = 2;
            this.SPO2Number.Text = "100";
            this.SPO2Number.TextChanged += new System.EventHandler(this.SPO2Number_TextChanged);
            this.SPO2Number.Click += new System.EventHandler(this.SPO2Number_Click);
            // 
            // Ward
            // 
            this.Ward.AutoSize = true;
            this.Ward.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Ward.Location = new System.Drawing.Point(3, 1);
            this.Ward.Name = "Ward";
            this.Ward.Size = new System.Drawing.Size(39, 13);
            this.Ward.TabIndex = 4;
            this.Ward.Text = "W:ICU";
            this.Ward.Click += new System.EventHandler(this.Ward_Click);
            // 
            // Pulse
            // 
            this.Pulse.AutoSize = true;
            this.Pulse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Pulse.Location = new System.Drawing.Point(157, 51);
            this.Pulse.Name = "Pulse";
            this.Pulse.Size = new System.Drawing.Size(58, 20);
            this.Pulse.TabIndex = 5;
            this.Pulse.Text = "Pulse:";
            // 
            // PulseNumber
            // 
            this.PulseNumber.AutoSize = true;
            this.PulseNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.PulseNumber.Location = new System.Drawing.Point(215, 36);
            this.PulseNumber.Name = "PulseNumber";
            this.PulseNumber.Size = new System.Drawing.Size(108, 55);
            this.PulseNumber.TabIndex = 6;
            this.PulseNumber.Text = "100";
            this.PulseNumber.TextChanged += new System.EventHandler(this.PulseNumber_TextChanged);
            // 
            // Room
            // 
            this.Room.AutoSize = true;
            this.Room.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Room.Location = new System.Drawing.Point(116, 1);
            this.Room.Name = "Room";
            this.Room.Size = new System.Drawing.Size(36, 13);
            this.Room.TabIndex = 7;
            this.Room.Text = "R:101";
            // 
            // Bed
            // 
            this.Bed.AutoSize = true;
            this.Bed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Bed.Location = new System.Drawing.Point(222, 1);
            this.Bed.Name = "Bed";
            this.Bed.Size = new System.Drawing.Size(35, 13);
            this.Bed.TabIndex = 8;
            this.Bed.Text = "B:101";
            // 
            // SpO2HighLimit
            // 
            this.SpO2HighLimit.AutoSize = true;
            this.SpO2HighLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.SpO2HighLimit.Location = new System.Drawing.Point(145, 28);
            this.SpO2HighLimit.Name = "SpO2HighLimit";
            this.SpO2HighLimit.Size = new System.Drawing.Size(0, 13);
            this.SpO2HighLimit.TabIndex = 9;
            // 
            // SpO2LowLimit
            // 
            this.SpO2LowLimit.AutoSize = true;
            this.SpO2LowLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.SpO2LowLimit.Location = new System.Drawing.Point(145, 78);
            this.SpO2LowLimit.Name = "SpO2LowLimit";
            this.SpO2LowLimit.Size = new System.Drawing.Size(0, 13);
            this.SpO2LowLimit.TabIndex = 10;
            // 
            // PulseHighLimit
            // 
            this.PulseHighLimit.AutoSize = true;
            this.PulseHighLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.PulseHighLimit.Location = new System.Drawing.Point(312, 28);
            this.PulseHighLimit.Name = "PulseHighLimit";
            this.PulseHighLimit.Size = new System.Drawing.Size(0, 13);
            this.PulseHighLimit.TabIndex = 11;
            this.PulseHighLimit.Click += new System.EventHandler(this.PulseHighLimit_Click);
            // 
            // PulseLowLimit
            // 
            this.PulseLowLimit.AutoSize = true;
            this.PulseLowLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.PulseLowLimit.Location = new System.Drawing.Point(312, 78);
            this.PulseLowLimit.Name = "PulseLowLimit";
            this.PulseLowLimit.Size = new System.Drawing.Size(0, 13);
            this.PulseLowLimit.TabIndex = 12;
            // 
            // ShownPulseHighLimit
            // 
            this.ShownPulseHighLimit.AutoSize = true;
            this.ShownPulseHighLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ShownPulseHighLimit.Location = new System.Drawing.Point(312, 36);
            this.ShownPulseHighLimit.Name = "ShownPulseHighLimit";
            this.ShownPulseHighLimit.Size = new System.Drawing.Size(36, 13);
            this.ShownPulseHighLimit.TabIndex = 13;
            this.ShownPulseHighLimit.Text = "R:101";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(356, 92);
            this.Controls.Add(this.ShownPulseHighLimit);
            this.Controls.Add(this.PulseLowLimit);
            this.Controls.Add(this.PulseHighLimit);
            this.Controls.Add(this.SpO2LowLimit);
            this.Controls.Add(this.SpO2HighLimit);
            this.Controls.Add(this.Bed);
            this.Controls.Add(this.Room);
            this.Controls.Add(this.PulseNumber);
            this.Controls.Add(this.Pulse);
            this.Controls.Add(this.Ward);
            this.Controls.Add(this.SPO2Number);
            this.Controls.Add(this.Spo2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form2";
            this.Text = "Form2";
            this.Activated += new System.EventHandler(this.Form2_Activated);
            this.Deactivate += new System.EventHandler(this.Form2_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form2_FormClosed);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.Click += new System.EventHandler(this.Form2_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseDown);
            this.MouseHover += new System.EventHandler(this.Form2_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label Spo2;
        public System.Windows.Forms.Label SPO2Number;
        public System.Windows.Forms.Label Ward;
        public System.Windows.Forms.Label Pulse;
        public System.Windows.Forms.Label PulseNumber;
        public System.Windows.Forms.Label Room;
        public System.Windows.Forms.Label Bed;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Label SpO2HighLimit;
        public System.Windows.Forms.Label SpO2LowLimit;
        public System.Windows.Forms.Label PulseHighLimit;
        public System.Windows.Forms.Label PulseLowLimit;
        public System.Windows.Forms.Label ShownPulseHighLimit;
    }
}
