namespace JalviLin
{
    partial class FormMain
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPollingTimeSec = new System.Windows.Forms.Label();
            this.numericUpDownPollingTimeSec = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSaveOneTiff = new System.Windows.Forms.CheckBox();
            this.checkBoxUseGroupByFilename = new System.Windows.Forms.CheckBox();
            this.checkBoxUseLog = new System.Windows.Forms.CheckBox();
            this.labelNewDirPath = new System.Windows.Forms.Label();
            this.textBoxNewDirPath = new System.Windows.Forms.TextBox();
            this.labelTiffDirPath = new System.Windows.Forms.Label();
            this.textBoxTiffDirPath = new System.Windows.Forms.TextBox();
            this.labelNoImageDirPath = new System.Windows.Forms.Label();
            this.textBoxNoImageDirPath = new System.Windows.Forms.TextBox();
            this.labelRotation = new System.Windows.Forms.Label();
            this.comboBoxRotation = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPollingTimeSec)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPollingTimeSec
            // 
            this.labelPollingTimeSec.AutoSize = true;
            this.labelPollingTimeSec.Location = new System.Drawing.Point(12, 15);
            this.labelPollingTimeSec.Name = "labelPollingTimeSec";
            this.labelPollingTimeSec.Size = new System.Drawing.Size(0, 12);
            this.labelPollingTimeSec.Text = "폴링 주기(초)";
            // 
            // numericUpDownPollingTimeSec
            // 
            this.numericUpDownPollingTimeSec.Location = new System.Drawing.Point(170, 12);
            this.numericUpDownPollingTimeSec.Name = "numericUpDownPollingTimeSec";
            this.numericUpDownPollingTimeSec.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownPollingTimeSec.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownPollingTimeSec.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBoxSaveOneTiff
            // 
            this.checkBoxSaveOneTiff.AutoSize = true;
            this.checkBoxSaveOneTiff.Location = new System.Drawing.Point(14, 44);
            this.checkBoxSaveOneTiff.Name = "checkBoxSaveOneTiff";
            this.checkBoxSaveOneTiff.Size = new System.Drawing.Size(0, 16);
            this.checkBoxSaveOneTiff.Text = "하나의 TIFF로 저장";
            this.checkBoxSaveOneTiff.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseGroupByFilename
            // 
            this.checkBoxUseGroupByFilename.AutoSize = true;
            this.checkBoxUseGroupByFilename.Location = new System.Drawing.Point(14, 71);
            this.checkBoxUseGroupByFilename.Name = "checkBoxUseGroupByFilename";
            this.checkBoxUseGroupByFilename.Size = new System.Drawing.Size(0, 16);
            this.checkBoxUseGroupByFilename.Text = "파일 이름(_ 앞)으로 묶어 저장";
            this.checkBoxUseGroupByFilename.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseLog
            // 
            this.checkBoxUseLog.AutoSize = true;
            this.checkBoxUseLog.Location = new System.Drawing.Point(14, 98);
            this.checkBoxUseLog.Name = "checkBoxUseLog";
            this.checkBoxUseLog.Size = new System.Drawing.Size(0, 16);
            this.checkBoxUseLog.Text = "로그 사용";
            this.checkBoxUseLog.UseVisualStyleBackColor = true;
            // 
            // labelNewDirPath
            // 
            this.labelNewDirPath.AutoSize = true;
            this.labelNewDirPath.Location = new System.Drawing.Point(12, 128);
            this.labelNewDirPath.Name = "labelNewDirPath";
            this.labelNewDirPath.Size = new System.Drawing.Size(0, 12);
            this.labelNewDirPath.Text = "변환할 폴더";
            // 
            // textBoxNewDirPath
            // 
            this.textBoxNewDirPath.Location = new System.Drawing.Point(170, 125);
            this.textBoxNewDirPath.Name = "textBoxNewDirPath";
            this.textBoxNewDirPath.Size = new System.Drawing.Size(300, 21);
            // 
            // labelTiffDirPath
            // 
            this.labelTiffDirPath.AutoSize = true;
            this.labelTiffDirPath.Location = new System.Drawing.Point(12, 155);
            this.labelTiffDirPath.Name = "labelTiffDirPath";
            this.labelTiffDirPath.Size = new System.Drawing.Size(0, 12);
            this.labelTiffDirPath.Text = "TIFF 저장 폴더";
            // 
            // textBoxTiffDirPath
            // 
            this.textBoxTiffDirPath.Location = new System.Drawing.Point(170, 152);
            this.textBoxTiffDirPath.Name = "textBoxTiffDirPath";
            this.textBoxTiffDirPath.Size = new System.Drawing.Size(300, 21);
            // 
            // labelNoImageDirPath
            // 
            this.labelNoImageDirPath.AutoSize = true;
            this.labelNoImageDirPath.Location = new System.Drawing.Point(12, 182);
            this.labelNoImageDirPath.Name = "labelNoImageDirPath";
            this.labelNoImageDirPath.Size = new System.Drawing.Size(0, 12);
            this.labelNoImageDirPath.Text = "이미지가 아닌 파일 폴더";
            // 
            // textBoxNoImageDirPath
            // 
            this.textBoxNoImageDirPath.Location = new System.Drawing.Point(170, 179);
            this.textBoxNoImageDirPath.Name = "textBoxNoImageDirPath";
            this.textBoxNoImageDirPath.Size = new System.Drawing.Size(300, 21);
            // 
            // labelRotation
            // 
            this.labelRotation.AutoSize = true;
            this.labelRotation.Location = new System.Drawing.Point(12, 209);
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(0, 12);
            this.labelRotation.Text = "회전(시계 방향)";
            // 
            // comboBoxRotation
            // 
            this.comboBoxRotation.Location = new System.Drawing.Point(170, 206);
            this.comboBoxRotation.Name = "comboBoxRotation";
            this.comboBoxRotation.Size = new System.Drawing.Size(80, 21);
            this.comboBoxRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRotation.Items.AddRange(new object[] {
            "0",
            "90",
            "180",
            "270"});
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(314, 240);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.Text = "저장(&S)";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(395, 240);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "취소";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormMain
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(482, 275);
            this.Controls.Add(this.labelPollingTimeSec);
            this.Controls.Add(this.numericUpDownPollingTimeSec);
            this.Controls.Add(this.checkBoxSaveOneTiff);
            this.Controls.Add(this.checkBoxUseGroupByFilename);
            this.Controls.Add(this.checkBoxUseLog);
            this.Controls.Add(this.labelNewDirPath);
            this.Controls.Add(this.textBoxNewDirPath);
            this.Controls.Add(this.labelTiffDirPath);
            this.Controls.Add(this.textBoxTiffDirPath);
            this.Controls.Add(this.labelNoImageDirPath);
            this.Controls.Add(this.textBoxNoImageDirPath);
            this.Controls.Add(this.labelRotation);
            this.Controls.Add(this.comboBoxRotation);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "설정";
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPollingTimeSec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPollingTimeSec;
        private System.Windows.Forms.NumericUpDown numericUpDownPollingTimeSec;
        private System.Windows.Forms.CheckBox checkBoxSaveOneTiff;
        private System.Windows.Forms.CheckBox checkBoxUseGroupByFilename;
        private System.Windows.Forms.CheckBox checkBoxUseLog;
        private System.Windows.Forms.Label labelNewDirPath;
        private System.Windows.Forms.TextBox textBoxNewDirPath;
        private System.Windows.Forms.Label labelTiffDirPath;
        private System.Windows.Forms.TextBox textBoxTiffDirPath;
        private System.Windows.Forms.Label labelNoImageDirPath;
        private System.Windows.Forms.TextBox textBoxNoImageDirPath;
        private System.Windows.Forms.Label labelRotation;
        private System.Windows.Forms.ComboBox comboBoxRotation;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
