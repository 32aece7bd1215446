namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    partial class WaterMeterSettingsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterMeterSettingsForm));
            this.label1 = new System.Windows.Forms.Label();
            this.edRegularTransmitPeriodSecs = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.edHeartbeatPeriodSecs10 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.edRegularTransmitPeriodSecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edHeartbeatPeriodSecs10)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "При наличии потока, сек:";
            // 
            // edRegularTransmitPeriodSecs
            // 
            this.edRegularTransmitPeriodSecs.Location = new System.Drawing.Point(192, 33);
            this.edRegularTransmitPeriodSecs.Maximum = new decimal(new int[] {
            14400,
            0,
            0,
            0});
            this.edRegularTransmitPeriodSecs.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.edRegularTransmitPeriodSecs.Name = "edRegularTransmitPeriodSecs";
            this.edRegularTransmitPeriodSecs.Size = new System.Drawing.Size(103, 20);
            this.edRegularTransmitPeriodSecs.TabIndex = 1;
            this.edRegularTransmitPeriodSecs.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(61, 152);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(81, 30);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(207, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // edHeartbeatPeriodSecs10
            // 
            this.edHeartbeatPeriodSecs10.Location = new System.Drawing.Point(192, 72);
            this.edHeartbeatPeriodSecs10.Maximum = new decimal(new int[] {
            43200,
            0,
            0,
            0});
            this.edHeartbeatPeriodSecs10.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.edHeartbeatPeriodSecs10.Name = "edHeartbeatPeriodSecs10";
            this.edHeartbeatPeriodSecs10.Size = new System.Drawing.Size(103, 20);
            this.edHeartbeatPeriodSecs10.TabIndex = 5;
            this.edHeartbeatPeriodSecs10.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "В отсутствии потока, x10 сек:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.edRegularTransmitPeriodSecs);
            this.groupBox1.Controls.Add(this.edHeartbeatPeriodSecs10);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(325, 116);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Периоды передачи данных";
            // 
            // WaterMeterSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(349, 196);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterMeterSettingsForm";
            this.Text = "Настройки счетчика воды";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaterMeterSettingsForm_FormClosed);
            this.Load += new System.EventHandler(this.WaterMeterSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edRegularTransmitPeriodSecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edHeartbeatPeriodSecs10)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown edRegularTransmitPeriodSecs;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.NumericUpDown edHeartbeatPeriodSecs10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
