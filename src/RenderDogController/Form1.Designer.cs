namespace RenderDogController
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.ControlGroup = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.ListenPort = new System.Windows.Forms.NumericUpDown();
            this.WakeAll = new System.Windows.Forms.Button();
            this.TurnOffAll = new System.Windows.Forms.Button();
            this.offTime = new System.Windows.Forms.DateTimePicker();
            this.TurnOffAt = new System.Windows.Forms.CheckBox();
            this.TurnOnAt = new System.Windows.Forms.CheckBox();
            this.OnTime = new System.Windows.Forms.DateTimePicker();
            this.RestartAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListenPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(816, 438);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 33);
            this.label1.TabIndex = 0;
            this.label1.Text = "RenderDog";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(786, 235);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(204, 200);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // ControlGroup
            // 
            this.ControlGroup.AutoScroll = true;
            this.ControlGroup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ControlGroup.Location = new System.Drawing.Point(12, 12);
            this.ControlGroup.Name = "ControlGroup";
            this.ControlGroup.Size = new System.Drawing.Size(750, 460);
            this.ControlGroup.TabIndex = 2;
            this.ControlGroup.WrapContents = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(783, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Listen On";
            // 
            // ListenPort
            // 
            this.ListenPort.Location = new System.Drawing.Point(841, 10);
            this.ListenPort.Maximum = 65535;
            this.ListenPort.Name = "ListenPort";
            this.ListenPort.Size = new System.Drawing.Size(54, 20);
            this.ListenPort.TabIndex = 4;
            this.ListenPort.Value = 7778;
            // 
            // WakeAll
            // 
            this.WakeAll.Location = new System.Drawing.Point(786, 36);
            this.WakeAll.Name = "WakeAll";
            this.WakeAll.Size = new System.Drawing.Size(75, 23);
            this.WakeAll.TabIndex = 5;
            this.WakeAll.Text = "Wake All";
            this.WakeAll.UseVisualStyleBackColor = true;
            this.WakeAll.Click += new System.EventHandler(this.WakeAll_Click);
            // 
            // TurnOffAll
            // 
            this.TurnOffAll.Location = new System.Drawing.Point(786, 94);
            this.TurnOffAll.Name = "TurnOffAll";
            this.TurnOffAll.Size = new System.Drawing.Size(75, 23);
            this.TurnOffAll.TabIndex = 6;
            this.TurnOffAll.Text = "Turn Off All";
            this.TurnOffAll.UseVisualStyleBackColor = true;
            this.TurnOffAll.Click += new System.EventHandler(this.TurnOffAll_Click);
            // 
            // offTime
            // 
            this.offTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.offTime.Location = new System.Drawing.Point(870, 131);
            this.offTime.Name = "offTime";
            this.offTime.Size = new System.Drawing.Size(109, 20);
            this.offTime.TabIndex = 7;
            // 
            // TurnOffAt
            // 
            this.TurnOffAt.AutoSize = true;
            this.TurnOffAt.Location = new System.Drawing.Point(786, 131);
            this.TurnOffAt.Name = "TurnOffAt";
            this.TurnOffAt.Size = new System.Drawing.Size(78, 17);
            this.TurnOffAt.TabIndex = 8;
            this.TurnOffAt.Text = "Turn Off At";
            this.TurnOffAt.UseVisualStyleBackColor = true;
            // 
            // TurnOnAt
            // 
            this.TurnOnAt.AutoSize = true;
            this.TurnOnAt.Location = new System.Drawing.Point(786, 163);
            this.TurnOnAt.Name = "TurnOnAt";
            this.TurnOnAt.Size = new System.Drawing.Size(78, 17);
            this.TurnOnAt.TabIndex = 10;
            this.TurnOnAt.Text = "Turn On At";
            this.TurnOnAt.UseVisualStyleBackColor = true;
            // 
            // OnTime
            // 
            this.OnTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.OnTime.Location = new System.Drawing.Point(870, 163);
            this.OnTime.Name = "OnTime";
            this.OnTime.Size = new System.Drawing.Size(109, 20);
            this.OnTime.TabIndex = 9;
            // 
            // RestartAll
            // 
            this.RestartAll.Location = new System.Drawing.Point(786, 65);
            this.RestartAll.Name = "RestartAll";
            this.RestartAll.Size = new System.Drawing.Size(75, 23);
            this.RestartAll.TabIndex = 11;
            this.RestartAll.Text = "Restart All";
            this.RestartAll.UseVisualStyleBackColor = true;
            this.RestartAll.Click += new System.EventHandler(this.RestartAll_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1002, 484);
            this.Controls.Add(this.RestartAll);
            this.Controls.Add(this.TurnOnAt);
            this.Controls.Add(this.OnTime);
            this.Controls.Add(this.TurnOffAt);
            this.Controls.Add(this.offTime);
            this.Controls.Add(this.TurnOffAll);
            this.Controls.Add(this.WakeAll);
            this.Controls.Add(this.ListenPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ControlGroup);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "RenderDog Controller";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListenPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.FlowLayoutPanel ControlGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown ListenPort;
        private System.Windows.Forms.Button WakeAll;
        private System.Windows.Forms.Button TurnOffAll;
        private System.Windows.Forms.DateTimePicker offTime;
        private System.Windows.Forms.CheckBox TurnOffAt;
        private System.Windows.Forms.CheckBox TurnOnAt;
        private System.Windows.Forms.DateTimePicker OnTime;
        private System.Windows.Forms.Button RestartAll;
    }
}
