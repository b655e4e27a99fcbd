namespace RenderDogController
{
    partial class RenderDogControl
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
            this.Hostname = new System.Windows.Forms.Label();
            this.IpPort = new System.Windows.Forms.Label();
            this.MacAddress = new System.Windows.Forms.Label();
            this.LastHeartbeat = new System.Windows.Forms.Label();
            this.AutoShutdownGroup = new System.Windows.Forms.CheckBox();
            this.SendWol = new System.Windows.Forms.Button();
            this.Shutdown = new System.Windows.Forms.Button();
            this.Restart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Hostname
            // 
            this.Hostname.AutoEllipsis = true;
            this.Hostname.Location = new System.Drawing.Point(3, 8);
            this.Hostname.Name = "Hostname";
            this.Hostname.Size = new System.Drawing.Size(110, 13);
            this.Hostname.TabIndex = 0;
            // 
            // IpPort
            // 
            this.IpPort.Location = new System.Drawing.Point(116, 8);
            this.IpPort.Name = "IpPort";
            this.IpPort.Size = new System.Drawing.Size(120, 13);
            this.IpPort.TabIndex = 1;
            // 
            // MacAddress
            // 
            this.MacAddress.Location = new System.Drawing.Point(239, 8);
            this.MacAddress.Name = "MacAddress";
            this.MacAddress.Size = new System.Drawing.Size(105, 13);
            this.MacAddress.TabIndex = 2;
            // 
            // LastHeartbeat
            // 
            this.LastHeartbeat.Location = new System.Drawing.Point(347, 8);
            this.LastHeartbeat.Name = "LastHeartbeat";
            this.LastHeartbeat.Size = new System.Drawing.Size(120, 13);
            this.LastHeartbeat.TabIndex = 3;
            // 
            // AutoShutdownGroup
            // 
            this.AutoShutdownGroup.AutoSize = true;
            this.AutoShutdownGroup.Location = new System.Drawing.Point(470, 7);
            this.AutoShutdownGroup.Name = "AutoShutdownGroup";
            this.AutoShutdownGroup.Size = new System.Drawing.Size(65, 17);
            this.AutoShutdownGroup.TabIndex = 4;
            this.AutoShutdownGroup.Text = "Auto Off";
            this.AutoShutdownGroup.UseVisualStyleBackColor = true;
            this.AutoShutdownGroup.CheckedChanged += new System.EventHandler(this.AutoShutdownGroup_CheckedChanged);
            // 
            // SendWol
            // 
            this.SendWol.Location = new System.Drawing.Point(538, 3);
            this.SendWol.Name = "SendWol";
            this.SendWol.Size = new System.Drawing.Size(60, 23);
            this.SendWol.TabIndex = 5;
            this.SendWol.Text = "Wake";
            this.SendWol.UseVisualStyleBackColor = true;
            this.SendWol.Click += new System.EventHandler(this.SendWol_Click);
            // 
            // Shutdown
            // 
            this.Shutdown.Location = new System.Drawing.Point(601, 3);
            this.Shutdown.Name = "Shutdown";
            this.Shutdown.Size = new System.Drawing.Size(60, 23);
            this.Shutdown.TabIndex = 6;
            this.Shutdown.Text = "Shutdown";
            this.Shutdown.UseVisualStyleBackColor = true;
            this.Shutdown.Click += new System.EventHandler(this.Shutdown_Click);
            // 
            // Restart
            // 
            this.Restart.Location = new System.Drawing.Point(664, 3);
            this.Restart.Name = "Restart";
            this.Restart.Size = new System.Drawing.Size(60, 23);
            this.Restart.TabIndex = 7;
            this.Restart.Text = "Restart";
            this.Restart.UseVisualStyleBackColor = true;
            this.Restart.Click += new System.EventHandler(this.Restart_Click);
            // 
            // RenderDogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Restart);
            this.Controls.Add(this.Shutdown);
            this.Controls.Add(this.SendWol);
            this.Controls.Add(this.AutoShutdownGroup);
            this.Controls.Add(this.LastHeartbeat);
            this.Controls.Add(this.MacAddress);
            this.Controls.Add(this.IpPort);
            this.Controls.Add(this.Hostname);
            this.Name = "RenderDogControl";
            this.Size = new System.Drawing.Size(727, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Hostname;
        private System.Windows.Forms.Label IpPort;
        private System.Windows.Forms.Label MacAddress;
        private System.Windows.Forms.Label LastHeartbeat;
        private System.Windows.Forms.CheckBox AutoShutdownGroup;
        private System.Windows.Forms.Button SendWol;
        private System.Windows.Forms.Button Shutdown;
        private System.Windows.Forms.Button Restart;
    }
}
