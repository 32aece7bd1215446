namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    partial class WaterMeterCalcConfigureForm {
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
            this.label1 = new System.Windows.Forms.Label();
            this.edCounterRatioX1000 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.edCounterOffset = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.edNumberOfCounterDigits = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.edCounterRatioX1000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edCounterOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edNumberOfCounterDigits)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Коэффициент, x1000:";
            // 
            // edCounterRatioX1000
            // 
            this.edCounterRatioX1000.Location = new System.Drawing.Point(192, 33);
            this.edCounterRatioX1000.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.edCounterRatioX1000.Name = "edCounterRatioX1000";
            this.edCounterRatioX1000.Size = new System.Drawing.Size(103, 20);
            this.edCounterRatioX1000.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Смещение:";
            // 
            // edCounterOffset
            // 
            this.edCounterOffset.Location = new System.Drawing.Point(192, 72);
            this.edCounterOffset.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.edCounterOffset.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.edCounterOffset.Name = "edCounterOffset";
            this.edCounterOffset.Size = new System.Drawing.Size(103, 20);
            this.edCounterOffset.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(146, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Число разрядов счетчика:";
            // 
            // edNumberOfCounterDigits
            // 
            this.edNumberOfCounterDigits.Location = new System.Drawing.Point(192, 111);
            this.edNumberOfCounterDigits.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.edNumberOfCounterDigits.Name = "edNumberOfCounterDigits";
            this.edNumberOfCounterDigits.Size = new System.Drawing.Size(103, 20);
            this.edNumberOfCounterDigits.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(61, 191);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(81, 30);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(207, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.edCounterRatioX1000);
            this.groupBox1.Controls.Add(this.edCounterOffset);
            this.groupBox1.Controls.Add(this.edNumberOfCounterDigits);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(325, 155);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Расчет показаний";
            // 
            // WaterMeterCalcConfigureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(349, 235);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterMeterCalcConfigureForm";
            this.Text = "Настройки расчета";
            this.Load += new System.EventHandler(this.WaterMeterCalcConfigureForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edCounterRatioX1000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edCounterOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edNumberOfCounterDigits)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown edCounterRatioX1000;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown edCounterOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown edNumberOfCounterDigits;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
