namespace Boot_Tool_V1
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
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonRunAPROM = new System.Windows.Forms.Button();
            this.labelProgramingProgress = new System.Windows.Forms.Label();
            this.progressBarPrograming = new System.Windows.Forms.ProgressBar();
            this.buttonProgram = new System.Windows.Forms.Button();
            this.labelDeviceID = new System.Windows.Forms.Label();
            this.labelChipVER = new System.Windows.Forms.Label();
            this.labelConnectState = new System.Windows.Forms.Label();
            this.buttonConnectChip = new System.Windows.Forms.Button();
            this.textFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOpenFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboPortName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelDATAFLASHSize = new System.Windows.Forms.Label();
            this.labelAPROMSize = new System.Windows.Forms.Label();
            this.labelRAMSize = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelFileLength = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Controls.Add(this.buttonRunAPROM);
            this.groupBox6.Controls.Add(this.labelProgramingProgress);
            this.groupBox6.Controls.Add(this.progressBarPrograming);
            this.groupBox6.Controls.Add(this.buttonProgram);
            this.groupBox6.Location = new System.Drawing.Point(13, 133);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(548, 82);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "烧写程序";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(193, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "label8";
            // 
            // buttonRunAPROM
            // 
            this.buttonRunAPROM.Location = new System.Drawing.Point(88, 20);
            this.buttonRunAPROM.Name = "buttonRunAPROM";
            this.buttonRunAPROM.Size = new System.Drawing.Size(75, 23);
            this.buttonRunAPROM.TabIndex = 10;
            this.buttonRunAPROM.Text = "AP启动";
            this.buttonRunAPROM.UseVisualStyleBackColor = true;
            this.buttonRunAPROM.Click += new System.EventHandler(this.buttonRunAPROM_Click);
            // 
            // labelProgramingProgress
            // 
            this.labelProgramingProgress.AutoSize = true;
            this.labelProgramingProgress.Location = new System.Drawing.Point(461, 54);
            this.labelProgramingProgress.Name = "labelProgramingProgress";
            this.labelProgramingProgress.Size = new System.Drawing.Size(59, 12);
            this.labelProgramingProgress.TabIndex = 9;
            this.labelProgramingProgress.Text = "已完成:0%";
            // 
            // progressBarPrograming
            // 
            this.progressBarPrograming.Location = new System.Drawing.Point(6, 49);
            this.progressBarPrograming.Name = "progressBarPrograming";
            this.progressBarPrograming.Size = new System.Drawing.Size(450, 23);
            this.progressBarPrograming.TabIndex = 8;
            // 
            // buttonProgram
            // 
            this.buttonProgram.Location = new System.Drawing.Point(8, 20);
            this.buttonProgram.Name = "buttonProgram";
            this.buttonProgram.Size = new System.Drawing.Size(75, 23);
            this.buttonProgram.TabIndex = 3;
            this.buttonProgram.Text = "烧写";
            this.buttonProgram.UseVisualStyleBackColor = true;
            this.buttonProgram.Click += new System.EventHandler(this.buttonProgram_Click);
            // 
            // labelDeviceID
            // 
            this.labelDeviceID.AutoSize = true;
            this.labelDeviceID.Location = new System.Drawing.Point(6, 17);
            this.labelDeviceID.Name = "labelDeviceID";
            this.labelDeviceID.Size = new System.Drawing.Size(53, 12);
            this.labelDeviceID.TabIndex = 7;
            this.labelDeviceID.Text = "芯片ID:0";
            // 
            // labelChipVER
            // 
            this.labelChipVER.AutoSize = true;
            this.labelChipVER.Location = new System.Drawing.Point(136, 17);
            this.labelChipVER.Name = "labelChipVER";
            this.labelChipVER.Size = new System.Drawing.Size(77, 12);
            this.labelChipVER.TabIndex = 6;
            this.labelChipVER.Text = "固件版本:0.0";
            // 
            // labelConnectState
            // 
            this.labelConnectState.AutoSize = true;
            this.labelConnectState.Location = new System.Drawing.Point(246, 22);
            this.labelConnectState.Name = "labelConnectState";
            this.labelConnectState.Size = new System.Drawing.Size(41, 12);
            this.labelConnectState.TabIndex = 1;
            this.labelConnectState.Text = "未连接";
            // 
            // buttonConnectChip
            // 
            this.buttonConnectChip.Location = new System.Drawing.Point(145, 17);
            this.buttonConnectChip.Name = "buttonConnectChip";
            this.buttonConnectChip.Size = new System.Drawing.Size(57, 23);
            this.buttonConnectChip.TabIndex = 0;
            this.buttonConnectChip.Text = "连接";
            this.buttonConnectChip.UseVisualStyleBackColor = true;
            this.buttonConnectChip.Click += new System.EventHandler(this.buttonConnectChip_Click);
            // 
            // textFileName
            // 
            this.textFileName.Location = new System.Drawing.Point(112, 21);
            this.textFileName.Name = "textFileName";
            this.textFileName.Size = new System.Drawing.Size(260, 21);
            this.textFileName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "目录:";
            // 
            // buttonOpenFile
            // 
            this.buttonOpenFile.Location = new System.Drawing.Point(6, 20);
            this.buttonOpenFile.Name = "buttonOpenFile";
            this.buttonOpenFile.Size = new System.Drawing.Size(62, 23);
            this.buttonOpenFile.TabIndex = 0;
            this.buttonOpenFile.Text = "APROM";
            this.buttonOpenFile.UseVisualStyleBackColor = true;
            this.buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboPortName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.buttonConnectChip);
            this.groupBox1.Controls.Add(this.labelConnectState);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 52);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接控制";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 19;
            this.label7.Text = "端口号";
            // 
            // comboPortName
            // 
            this.comboPortName.FormattingEnabled = true;
            this.comboPortName.Location = new System.Drawing.Point(56, 18);
            this.comboPortName.Name = "comboPortName";
            this.comboPortName.Size = new System.Drawing.Size(75, 20);
            this.comboPortName.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(210, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "状态:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelDATAFLASHSize);
            this.groupBox2.Controls.Add(this.labelAPROMSize);
            this.groupBox2.Controls.Add(this.labelRAMSize);
            this.groupBox2.Controls.Add(this.labelChipVER);
            this.groupBox2.Controls.Add(this.labelDeviceID);
            this.groupBox2.Location = new System.Drawing.Point(326, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(235, 52);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "目标芯片";
            // 
            // labelDATAFLASHSize
            // 
            this.labelDATAFLASHSize.AutoSize = true;
            this.labelDATAFLASHSize.Location = new System.Drawing.Point(136, 37);
            this.labelDATAFLASHSize.Name = "labelDATAFLASHSize";
            this.labelDATAFLASHSize.Size = new System.Drawing.Size(83, 12);
            this.labelDATAFLASHSize.TabIndex = 10;
            this.labelDATAFLASHSize.Text = "DATAFLASH:N/A";
            // 
            // labelAPROMSize
            // 
            this.labelAPROMSize.AutoSize = true;
            this.labelAPROMSize.Location = new System.Drawing.Point(65, 37);
            this.labelAPROMSize.Name = "labelAPROMSize";
            this.labelAPROMSize.Size = new System.Drawing.Size(59, 12);
            this.labelAPROMSize.TabIndex = 9;
            this.labelAPROMSize.Text = "APROM:N/A";
            // 
            // labelRAMSize
            // 
            this.labelRAMSize.AutoSize = true;
            this.labelRAMSize.Location = new System.Drawing.Point(6, 37);
            this.labelRAMSize.Name = "labelRAMSize";
            this.labelRAMSize.Size = new System.Drawing.Size(47, 12);
            this.labelRAMSize.TabIndex = 8;
            this.labelRAMSize.Text = "RAM:N/A";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelFileLength);
            this.groupBox3.Controls.Add(this.textFileName);
            this.groupBox3.Controls.Add(this.buttonOpenFile);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(13, 71);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(548, 56);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "载入文件";
            // 
            // labelFileLength
            // 
            this.labelFileLength.AutoSize = true;
            this.labelFileLength.Location = new System.Drawing.Point(378, 25);
            this.labelFileLength.Name = "labelFileLength";
            this.labelFileLength.Size = new System.Drawing.Size(89, 12);
            this.labelFileLength.TabIndex = 3;
            this.labelFileLength.Text = "文件大小:0Byte";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(418, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "说明:该工具为测试版本。";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 238);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "Boot-Tool-V1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button buttonRunAPROM;
        private System.Windows.Forms.Label labelProgramingProgress;
        private System.Windows.Forms.ProgressBar progressBarPrograming;
        private System.Windows.Forms.Label labelDeviceID;
        private System.Windows.Forms.Label labelChipVER;
        private System.Windows.Forms.Button buttonProgram;
        private System.Windows.Forms.Label labelConnectState;
        private System.Windows.Forms.Button buttonConnectChip;
        private System.Windows.Forms.TextBox textFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOpenFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelDATAFLASHSize;
        private System.Windows.Forms.Label labelAPROMSize;
        private System.Windows.Forms.Label labelRAMSize;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboPortName;
        private System.Windows.Forms.Label labelFileLength;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label8;
    }
}
