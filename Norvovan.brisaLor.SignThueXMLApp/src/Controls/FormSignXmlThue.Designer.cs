namespace Norvovan.brisaLor.SignThueXMLApp.Controls
{
    partial class FormSignXmlThue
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grpThongTinXML = new System.Windows.Forms.GroupBox();
            this.wbThongTinChiTiet = new System.Windows.Forms.WebBrowser();
            this.panelControl1 = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnKySo = new System.Windows.Forms.Button();
            this.btnThoat = new System.Windows.Forms.Button();
            this.grpThongTinXML.SuspendLayout();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpThongTinXML
            // 
            this.grpThongTinXML.Controls.Add(this.wbThongTinChiTiet);
            this.grpThongTinXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpThongTinXML.Name = "grpThongTinXML";
            this.grpThongTinXML.Text = "Thông tin phiếu chuyển";
            // 
            // wbThongTinChiTiet
            // 
            this.wbThongTinChiTiet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbThongTinChiTiet.Name = "wbThongTinChiTiet";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblStatus);
            this.panelControl1.Controls.Add(this.btnKySo);
            this.panelControl1.Controls.Add(this.btnThoat);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Height = 40;
            this.panelControl1.Name = "panelControl1";
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Width = 500;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnKySo
            // 
            this.btnKySo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKySo.Name = "btnKySo";
            this.btnKySo.Text = "Ký số";
            this.btnKySo.Width = 100;
            // 
            // btnThoat
            // 
            this.btnThoat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Width = 100;
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // FormSignXmlThue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.grpThongTinXML);
            this.Controls.Add(this.panelControl1);
            this.Name = "FormSignXmlThue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ký số phiếu chuyển thuế";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormSignXmlThue_Load);
            this.grpThongTinXML.ResumeLayout(false);
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpThongTinXML;
        private System.Windows.Forms.WebBrowser wbThongTinChiTiet;
        private System.Windows.Forms.Panel panelControl1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnKySo;
        private System.Windows.Forms.Button btnThoat;
    }
}
