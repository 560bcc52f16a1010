namespace Norvovan.brisaLor.SignSoDiaChinhApp
{
    partial class FormSignListSoDiaChinh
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
            System.Windows.Forms.ColumnHeader idChuSdThuaDat;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSignListSoDiaChinh));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.listViewHoSo = new System.Windows.Forms.ListView();
            this.tt = new System.Windows.Forms.ColumnHeader();
            this.Soto = new System.Windows.Forms.ColumnHeader();
            this.Sothututhua = new System.Windows.Forms.ColumnHeader();
            this.Tenchu = new System.Windows.Forms.ColumnHeader();
            this.grpThongTinXML = new DevExpress.XtraEditors.GroupControl();
            this.pdfViewer1 = new PdfiumViewer.PdfViewer();
            this.wbThongTinChiTiet = new System.Windows.Forms.WebBrowser();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnKySo = new DevExpress.XtraEditors.SimpleButton();
            this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
            idChuSdThuaDat = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpThongTinXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // idChuSdThuaDat
            // 
            idChuSdThuaDat.Text = "Id Chu SD Thua Dat";
            idChuSdThuaDat.Width = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grpThongTinXML);
            this.splitContainer1.Size = new System.Drawing.Size(1301, 754);
            this.splitContainer1.SplitterDistance = 481;
            this.splitContainer1.TabIndex = 9;
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.listViewHoSo);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(481, 754);
            this.groupControl1.TabIndex = 8;
            this.groupControl1.Text = "Danh sách sổ địa chính";
            // 
            // listViewHoSo
            // 
            this.listViewHoSo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.tt,
            this.Soto,
            this.Sothututhua,
            this.Tenchu,
            idChuSdThuaDat});
            this.listViewHoSo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewHoSo.FullRowSelect = true;
            this.listViewHoSo.GridLines = true;
            this.listViewHoSo.HideSelection = false;
            this.listViewHoSo.Location = new System.Drawing.Point(2, 21);
            this.listViewHoSo.MultiSelect = false;
            this.listViewHoSo.Name = "listViewHoSo";
            this.listViewHoSo.ShowItemToolTips = true;
            this.listViewHoSo.Size = new System.Drawing.Size(477, 731);
            this.listViewHoSo.TabIndex = 0;
            this.listViewHoSo.UseCompatibleStateImageBehavior = false;
            this.listViewHoSo.View = System.Windows.Forms.View.Details;
            this.listViewHoSo.Click += new System.EventHandler(this.listViewHoSo_Click);
            // 
            // tt
            // 
            this.tt.Text = "TT";
            this.tt.Width = 42;
            // 
            // Soto
            // 
            this.Soto.Text = "Số tờ";
            this.Soto.Width = 87;
            // 
            // Sothututhua
            // 
            this.Sothututhua.Text = "Số thứ tự thửa";
            this.Sothututhua.Width = 99;
            // 
            // Tenchu
            // 
            this.Tenchu.Text = "Tên chủ sử dụng";
            this.Tenchu.Width = 179;
            // 
            // grpThongTinXML
            // 
            this.grpThongTinXML.AppearanceCaption.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpThongTinXML.AppearanceCaption.Options.UseFont = true;
            this.grpThongTinXML.Controls.Add(this.pdfViewer1);
            this.grpThongTinXML.Controls.Add(this.wbThongTinChiTiet);
            this.grpThongTinXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpThongTinXML.Location = new System.Drawing.Point(0, 0);
            this.grpThongTinXML.Name = "grpThongTinXML";
            this.grpThongTinXML.Size = new System.Drawing.Size(816, 754);
            this.grpThongTinXML.TabIndex = 7;
            this.grpThongTinXML.Text = "Thông tin sổ địa chính";
            // 
            // pdfViewer1
            // 
            this.pdfViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer1.Location = new System.Drawing.Point(2, 21);
            this.pdfViewer1.Name = "pdfViewer1";
            this.pdfViewer1.Size = new System.Drawing.Size(812, 731);
            this.pdfViewer1.TabIndex = 2;
            // 
            // wbThongTinChiTiet
            // 
            this.wbThongTinChiTiet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wbThongTinChiTiet.Location = new System.Drawing.Point(2, 21);
            this.wbThongTinChiTiet.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbThongTinChiTiet.Name = "wbThongTinChiTiet";
            this.wbThongTinChiTiet.Size = new System.Drawing.Size(4144, 3948);
            this.wbThongTinChiTiet.TabIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblStatus);
            this.panelControl1.Controls.Add(this.btnKySo);
            this.panelControl1.Controls.Add(this.btnThoat);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 705);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1301, 49);
            this.panelControl1.TabIndex = 10;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStatus.Location = new System.Drawing.Point(2, 2);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 7;
            // 
            // btnKySo
            // 
            this.btnKySo.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnKySo.Appearance.Options.UseFont = true;
            this.btnKySo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKySo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnKySo.ImageOptions.Image")));
            this.btnKySo.Location = new System.Drawing.Point(1135, 2);
            this.btnKySo.Margin = new System.Windows.Forms.Padding(2);
            this.btnKySo.Name = "btnKySo";
            this.btnKySo.Size = new System.Drawing.Size(84, 45);
            this.btnKySo.TabIndex = 6;
            this.btnKySo.Text = "Ký số";
            // 
            // btnThoat
            // 
            this.btnThoat.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnThoat.Appearance.Options.UseFont = true;
            this.btnThoat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnThoat.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnThoat.ImageOptions.Image")));
            this.btnThoat.Location = new System.Drawing.Point(1219, 2);
            this.btnThoat.Margin = new System.Windows.Forms.Padding(2);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(80, 45);
            this.btnThoat.TabIndex = 4;
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // FormSignListSoDiaChinh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1301, 754);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormSignListSoDiaChinh";
            this.Text = "Ký số sổ địa chính";
            this.Load += new System.EventHandler(this.FormSignListSoDiaChinh_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpThongTinXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.ListView listViewHoSo;
        private System.Windows.Forms.ColumnHeader tt;
        private System.Windows.Forms.ColumnHeader Soto;
        private System.Windows.Forms.ColumnHeader Sothututhua;
        private DevExpress.XtraEditors.GroupControl grpThongTinXML;
        private System.Windows.Forms.WebBrowser wbThongTinChiTiet;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label lblStatus;
        private DevExpress.XtraEditors.SimpleButton btnKySo;
        private DevExpress.XtraEditors.SimpleButton btnThoat;
        private System.Windows.Forms.ColumnHeader Tenchu;
        private PdfiumViewer.PdfViewer pdfViewer1;
    }
}
