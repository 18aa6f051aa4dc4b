namespace JalviLin
{
    partial class FormTray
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTray));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AboutIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.QuitQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.ServiceStartSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ServiceStopTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.timerRefreshServiceStatus = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutIToolStripMenuItem,
            this.ConfigCToolStripMenuItem,
            this.toolStripSeparator1,
            this.ServiceStartSToolStripMenuItem,
            this.ServiceStopTToolStripMenuItem,
            this.toolStripSeparator2,
            this.QuitQToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 126);
            // 
            // AboutIToolStripMenuItem
            // 
            this.AboutIToolStripMenuItem.Name = "AboutIToolStripMenuItem";
            this.AboutIToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.AboutIToolStripMenuItem.Text = "정보(&I)";
            this.AboutIToolStripMenuItem.Click += new System.EventHandler(this.AboutIToolStripMenuItem_Click);
            // 
            // ConfigCToolStripMenuItem
            // 
            this.ConfigCToolStripMenuItem.Name = "ConfigCToolStripMenuItem";
            this.ConfigCToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.ConfigCToolStripMenuItem.Text = "설정(&C)";
            this.ConfigCToolStripMenuItem.Click += new System.EventHandler(this.ConfigCToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // QuitQToolStripMenuItem
            // 
            this.QuitQToolStripMenuItem.Name = "QuitQToolStripMenuItem";
            this.QuitQToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.QuitQToolStripMenuItem.Text = "종료(&Q)";
            this.QuitQToolStripMenuItem.Click += new System.EventHandler(this.QuitQToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // ServiceStartSToolStripMenuItem
            // 
            this.ServiceStartSToolStripMenuItem.Name = "ServiceStartSToolStripMenuItem";
            this.ServiceStartSToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.ServiceStartSToolStripMenuItem.Text = "서비스 시작(&S)";
            this.ServiceStartSToolStripMenuItem.Click += new System.EventHandler(this.ServiceStartSToolStripMenuItem_Click);
            // 
            // ServiceStopTToolStripMenuItem
            // 
            this.ServiceStopTToolStripMenuItem.Name = "ServiceStopTToolStripMenuItem";
            this.ServiceStopTToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.ServiceStopTToolStripMenuItem.Text = "서비스 정지(&T)";
            this.ServiceStopTToolStripMenuItem.Click += new System.EventHandler(this.ServiceStopTToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // timerRefreshServiceStatus
            // 
            this.timerRefreshServiceStatus.Enabled = true;
            this.timerRefreshServiceStatus.Interval = 5000;
            this.timerRefreshServiceStatus.Tick += new System.EventHandler(this.timerRefreshServiceStatus_Tick);
            // 
            // FormTray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTray";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormTray";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTray_FormClosing);
            this.Load += new System.EventHandler(this.FormTray_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem AboutIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ConfigCToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem QuitQToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem ServiceStartSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ServiceStopTToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerRefreshServiceStatus;
    }
}
