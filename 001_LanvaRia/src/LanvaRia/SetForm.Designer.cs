namespace LanvaRia
{
    partial class SetForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.voiceComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.speedTrackBar = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.volumeTrackBar = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.styleComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.testTextBox = new System.Windows.Forms.TextBox();
            this.speakButton = new System.Windows.Forms.Button();
            this.pauseButton = new System.Windows.Forms.Button();
            this.resumeButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "输出设备(&D)：";
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.AccessibleName = "输出设备";
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceComboBox.Location = new System.Drawing.Point(12, 28);
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.Size = new System.Drawing.Size(360, 20);
            this.deviceComboBox.TabIndex = 1;
            this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.deviceComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 58);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "语音库(&V)：";
            // 
            // voiceComboBox
            // 
            this.voiceComboBox.AccessibleName = "语音库";
            this.voiceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.voiceComboBox.Location = new System.Drawing.Point(12, 74);
            this.voiceComboBox.Name = "voiceComboBox";
            this.voiceComboBox.Size = new System.Drawing.Size(360, 20);
            this.voiceComboBox.TabIndex = 3;
            this.voiceComboBox.SelectedIndexChanged += new System.EventHandler(this.voiceComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "语速(&S)：";
            // 
            // speedTrackBar
            // 
            this.speedTrackBar.AccessibleName = "语速";
            this.speedTrackBar.Location = new System.Drawing.Point(12, 120);
            this.speedTrackBar.Maximum = 100;
            this.speedTrackBar.Name = "speedTrackBar";
            this.speedTrackBar.Size = new System.Drawing.Size(360, 45);
            this.speedTrackBar.TabIndex = 5;
            this.speedTrackBar.TickFrequency = 10;
            this.speedTrackBar.ValueChanged += new System.EventHandler(this.speedTrackBar_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 166);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "音量(&U)：";
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.AccessibleName = "音量";
            this.volumeTrackBar.Location = new System.Drawing.Point(12, 182);
            this.volumeTrackBar.Maximum = 100;
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Size = new System.Drawing.Size(360, 45);
            this.volumeTrackBar.TabIndex = 7;
            this.volumeTrackBar.TickFrequency = 10;
            this.volumeTrackBar.ValueChanged += new System.EventHandler(this.volumeTrackBar_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 228);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "朗读风格(&Y)：";
            // 
            // styleComboBox
            // 
            this.styleComboBox.AccessibleName = "朗读风格";
            this.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleComboBox.Items.AddRange(new object[] { "停顿", "普通", "抑扬顿挫" });
            this.styleComboBox.Location = new System.Drawing.Point(12, 244);
            this.styleComboBox.Name = "styleComboBox";
            this.styleComboBox.Size = new System.Drawing.Size(360, 20);
            this.styleComboBox.TabIndex = 9;
            this.styleComboBox.SelectedIndexChanged += new System.EventHandler(this.styleComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 274);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "试听文字(&T)：";
            // 
            // testTextBox
            // 
            this.testTextBox.AccessibleName = "试听文字";
            this.testTextBox.Location = new System.Drawing.Point(12, 290);
            this.testTextBox.Multiline = true;
            this.testTextBox.Name = "testTextBox";
            this.testTextBox.Size = new System.Drawing.Size(360, 60);
            this.testTextBox.TabIndex = 11;
            this.testTextBox.Text = "欢迎使用语音合成，这是一段试听文字。";
            // 
            // speakButton
            // 
            this.speakButton.Location = new System.Drawing.Point(12, 358);
            this.speakButton.Name = "speakButton";
            this.speakButton.Size = new System.Drawing.Size(84, 25);
            this.speakButton.TabIndex = 12;
            this.speakButton.Text = "试听(&P)";
            this.speakButton.UseVisualStyleBackColor = true;
            this.speakButton.Click += new System.EventHandler(this.speakButton_Click);
            // 
            // pauseButton
            // 
            this.pauseButton.Location = new System.Drawing.Point(104, 358);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(84, 25);
            this.pauseButton.TabIndex = 13;
            this.pauseButton.Text = "暂停(&A)";
            this.pauseButton.UseVisualStyleBackColor = true;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // resumeButton
            // 
            this.resumeButton.Location = new System.Drawing.Point(196, 358);
            this.resumeButton.Name = "resumeButton";
            this.resumeButton.Size = new System.Drawing.Size(84, 25);
            this.resumeButton.TabIndex = 14;
            this.resumeButton.Text = "继续(&R)";
            this.resumeButton.UseVisualStyleBackColor = true;
            this.resumeButton.Click += new System.EventHandler(this.resumeButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(288, 358);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(84, 25);
            this.stopButton.TabIndex = 15;
            this.stopButton.Text = "停止(&O)";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(196, 396);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(84, 25);
            this.saveButton.TabIndex = 16;
            this.saveButton.Text = "保存(&B)";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(288, 396);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(84, 25);
            this.closeButton.TabIndex = 17;
            this.closeButton.Text = "关闭(&C)";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // SetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(384, 433);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.deviceComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.voiceComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.speedTrackBar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.volumeTrackBar);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.styleComboBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.testTextBox);
            this.Controls.Add(this.speakButton);
            this.Controls.Add(this.pauseButton);
            this.Controls.Add(this.resumeButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "语音设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox voiceComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar speedTrackBar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar volumeTrackBar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox styleComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox testTextBox;
        private System.Windows.Forms.Button speakButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Button resumeButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button closeButton;
    }
}
