namespace Norvovan.brisaLor.SignThueXMLApp.Controls
{
    partial class FormSignListXmlThue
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupControl1 = new System.Windows.Forms.GroupBox();
            this.listViewHoSo = new System.Windows.Forms.ListView();
            this.tt = new System.Windows.Forms.ColumnHeader();
            this.MaHoSo = new System.Windows.Forms.ColumnHeader();
            this.SoBienNhan = new System.Windows.Forms.ColumnHeader();
            this.SoPhieu = new System.Windows.Forms.ColumnHeader();
            this.grpThongTinXML = new System.Windows.Forms.GroupBox();
            this.wbThongTinChiTiet = new System.Windows.Forms.WebBrowser();
            this.panelControl1 = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnKySo = new System.Windows.Forms.Button();
            this.btnThoat = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupControl1.SuspendLayout();
            this.grpThongTinXML.SuspendLayout();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupControl1);
            this.splitContainer1.Panel2.Controls.Add(this.grpThongTinXML);
            this.splitContainer1.SplitterDistance = 420;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.listViewHoSo);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Danh sách phiếu chuyển";
            // 
            // listViewHoSo
            // 
            this.listViewHoSo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.tt,
            this.MaHoSo,
            this.SoBienNhan,
            this.SoPhieu});
            this.listViewHoSo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewHoSo.FullRowSelect = true;
            this.listViewHoSo.GridLines = true;
            this.listViewHoSo.HideSelection = false;
            this.listViewHoSo.MultiSelect = false;
            this.listViewHoSo.Name = "listViewHoSo";
            this.listViewHoSo.View = System.Windows.Forms.View.Details;
            this.listViewHoSo.Click += new System.EventHandler(this.listViewHoSo_Click);
            // 
            // tt
            // 
            this.tt.Text = "TT";
            this.tt.Width = 42;
            // 
            // MaHoSo
            // 
            this.MaHoSo.Text = "Mã hồ sơ";
            this.MaHoSo.Width = 130;
            // 
            // SoBienNhan
            // 
            this.SoBienNhan.Text = "Số biên nhận";
            this.SoBienNhan.Width = 110;
            // 
            // SoPhieu
            // 
            this.SoPhieu.Text = "Số phiếu";
            this.SoPhieu.Width = 110;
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
            this.lblStatus.Width = 600;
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
            // FormSignListXmlThue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 640);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelControl1);
            this.Name = "FormSignListXmlThue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ký số danh sách phiếu chuyển thuế";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormSignListXmlThue_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupControl1.ResumeLayout(false);
            this.grpThongTinXML.ResumeLayout(false);
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupControl1;
        private System.Windows.Forms.ListView listViewHoSo;
        private System.Windows.Forms.ColumnHeader tt;
        private System.Windows.Forms.ColumnHeader MaHoSo;
        private System.Windows.Forms.ColumnHeader SoBienNhan;
        private System.Windows.Forms.ColumnHeader SoPhieu;
        private System.Windows.Forms.GroupBox grpThongTinXML;
        private System.Windows.Forms.WebBrowser wbThongTinChiTiet;
        private System.Windows.Forms.Panel panelControl1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnKySo;
        private System.Windows.Forms.Button btnThoat;
    }
}
