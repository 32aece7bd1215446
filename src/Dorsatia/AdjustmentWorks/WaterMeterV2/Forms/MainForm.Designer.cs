namespace Dorsatia.AdjustmentWorks.WaterMeterV2.Forms {
    partial class MainForm {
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
            this.lblState = new System.Windows.Forms.Label();
            this.lbMeters = new System.Windows.Forms.ListBox();
            this.btnSetDateTime = new System.Windows.Forms.Button();
            this.btnEnableAdminMode = new System.Windows.Forms.Button();
            this.cbArchive = new System.Windows.Forms.ComboBox();
            this.btnRequestArchive = new System.Windows.Forms.Button();
            this.btnReadSettings = new System.Windows.Forms.Button();
            this.btnReadCalcConfigure = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(12, 9);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(84, 13);
            this.lblState.TabIndex = 0;
            this.lblState.Text = "Не подключено";
            // 
            // lbMeters
            // 
            this.lbMeters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMeters.FormattingEnabled = true;
            this.lbMeters.Location = new System.Drawing.Point(12, 30);
            this.lbMeters.Name = "lbMeters";
            this.lbMeters.Size = new System.Drawing.Size(760, 290);
            this.lbMeters.TabIndex = 1;
            // 
            // btnSetDateTime
            // 
            this.btnSetDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetDateTime.Location = new System.Drawing.Point(12, 330);
            this.btnSetDateTime.Name = "btnSetDateTime";
            this.btnSetDateTime.Size = new System.Drawing.Size(120, 30);
            this.btnSetDateTime.TabIndex = 2;
            this.btnSetDateTime.Text = "Установить время";
            this.btnSetDateTime.UseVisualStyleBackColor = true;
            this.btnSetDateTime.Click += new System.EventHandler(this.btnSetDateTime_Click);
            // 
            // btnEnableAdminMode
            // 
            this.btnEnableAdminMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnableAdminMode.Location = new System.Drawing.Point(138, 330);
            this.btnEnableAdminMode.Name = "btnEnableAdminMode";
            this.btnEnableAdminMode.Size = new System.Drawing.Size(150, 30);
            this.btnEnableAdminMode.TabIndex = 3;
            this.btnEnableAdminMode.Text = "Режим администратора";
            this.btnEnableAdminMode.UseVisualStyleBackColor = true;
            this.btnEnableAdminMode.Click += new System.EventHandler(this.btnEnableAdminMode_Click);
            // 
            // cbArchive
            // 
            this.cbArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbArchive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArchive.FormattingEnabled = true;
            this.cbArchive.Items.AddRange(new object[] {
            "Часовой архив",
            "Суточный архив 0",
            "Суточный архив 1",
            "Суточный архив 2",
            "Месячный архив",
            "Годовой архив"});
            this.cbArchive.Location = new System.Drawing.Point(294, 336);
            this.cbArchive.Name = "cbArchive";
            this.cbArchive.Size = new System.Drawing.Size(120, 21);
            this.cbArchive.TabIndex = 4;
            // 
            // btnRequestArchive
            // 
            this.btnRequestArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRequestArchive.Location = new System.Drawing.Point(420, 330);
            this.btnRequestArchive.Name = "btnRequestArchive";
            this.btnRequestArchive.Size = new System.Drawing.Size(115, 30);
            this.btnRequestArchive.TabIndex = 5;
            this.btnRequestArchive.Text = "Запросить архив";
            this.btnRequestArchive.UseVisualStyleBackColor = true;
            this.btnRequestArchive.Click += new System.EventHandler(this.btnRequestArchive_Click);
            // 
            // btnReadSettings
            // 
            this.btnReadSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadSettings.Location = new System.Drawing.Point(541, 330);
            this.btnReadSettings.Name = "btnReadSettings";
            this.btnReadSettings.Size = new System.Drawing.Size(95, 30);
            this.btnReadSettings.TabIndex = 6;
            this.btnReadSettings.Text = "Настройки...";
            this.btnReadSettings.UseVisualStyleBackColor = true;
            this.btnReadSettings.Click += new System.EventHandler(this.btnReadSettings_Click);
            // 
            // btnReadCalcConfigure
            // 
            this.btnReadCalcConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadCalcConfigure.Location = new System.Drawing.Point(642, 330);
            this.btnReadCalcConfigure.Name = "btnReadCalcConfigure";
            this.btnReadCalcConfigure.Size = new System.Drawing.Size(130, 30);
            this.btnReadCalcConfigure.TabIndex = 7;
            this.btnReadCalcConfigure.Text = "Настройки расчета...";
            this.btnReadCalcConfigure.UseVisualStyleBackColor = true;
            this.btnReadCalcConfigure.Click += new System.EventHandler(this.btnReadCalcConfigure_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 371);
            this.Controls.Add(this.btnReadCalcConfigure);
            this.Controls.Add(this.btnReadSettings);
            this.Controls.Add(this.btnRequestArchive);
            this.Controls.Add(this.cbArchive);
            this.Controls.Add(this.btnEnableAdminMode);
            this.Controls.Add(this.btnSetDateTime);
            this.Controls.Add(this.lbMeters);
            this.Controls.Add(this.lblState);
            this.Name = "MainForm";
            this.Text = "Счетчики воды";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.ListBox lbMeters;
        private System.Windows.Forms.Button btnSetDateTime;
        private System.Windows.Forms.Button btnEnableAdminMode;
        private System.Windows.Forms.ComboBox cbArchive;
        private System.Windows.Forms.Button btnRequestArchive;
        private System.Windows.Forms.Button btnReadSettings;
        private System.Windows.Forms.Button btnReadCalcConfigure;
    }
}
