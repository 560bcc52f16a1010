/*
 * Loads the transfer slips for the given change ids and owner ids when the form opens, lists one
 * row per slip, shows the clicked row's slip in the browser, and signs every listed slip in turn
 * when the sign button is pressed. Loading and signing reuse FormSignXmlThue's static
 * TaiPhieuChuyen and KySoPhieuChuyen. _isCadas picks the back end, and _kySoFile being "1" turns
 * on dossier-file signing. _listPhieuChuyen is filled by the Load handler and read by the sign
 * handler. A slip that fails with a message does not stop the pass, but an exception ends it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Norvovan.brisaLor.SignThueXMLApp.Controls
{
    /// <summary>
    /// Lists the transfer slips of the given land-use changes and owners (LPM), previews the one
    /// clicked, and signs and records each of them as FormSignXmlThue does for one.
    /// </summary>
    public partial class FormSignListXmlThue : Form
    {
        /// <summary>
        /// Temporary folder where signed dossier PDFs are written before upload; KySoPhieuChuyen
        /// receives it as its thuMucTam argument.
        /// </summary>
        private string PATH_WEBSERVER = Path.Combine(Path.GetTempPath(), "KySoTemps");
        List<LayThongTinHoSoByDanhSachIdChuSdThuaDatDto> _listPhieuChuyen;
        string _token;
        string _idBienDongs;
        string _idChuSdThuaDats;
        int _isCadas = 0;
        /// <summary>
        /// A string here, unlike the int in FormSignXmlThue; only the exact value "1" turns on file
        /// signing.
        /// </summary>
        string _kySoFile = "1";
        string _currentUserInfo = "";

        public FormSignListXmlThue()
        {
            InitializeComponent();
            btnKySo.Click += async (s, e) => await btnKySo_Click(s, e);
        }

        public FormSignListXmlThue(string token, string idBienDongs, string idChuSdThuaDats, int isCadas, string kySoFile, string currentUserInfo)
            : this()
        {
            _token = token;
            _idBienDongs = idBienDongs;
            _idChuSdThuaDats = idChuSdThuaDats;
            _isCadas = isCadas;
            _kySoFile = kySoFile;
            _currentUserInfo = currentUserInfo;
        }

        private async void FormSignListXmlThue_Load(object sender, EventArgs e)
        {
            btnKySo.Enabled = false;
            lblStatus.Text = "Tải danh sách phiếu chuyển...";
            try
            {
                // If this throws, _listPhieuChuyen stays null and no rows are added.
                _listPhieuChuyen = await WebService.GetDanhSachPhieuChuyenAsync(_token, _idBienDongs, _idChuSdThuaDats);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Có lỗi khi lấy danh sách phiếu chuyển: " + ex.Message);
            }
            // With a null list, Count is a null int?, so 0 < null is false and the loop adds no
            // rows.
            for (int i = 0; i < _listPhieuChuyen?.Count; i++)
            {
                // Subitems 4 and 5 carry the ids the slip is loaded and recorded by; they have no column.
                listViewHoSo.Items.Add(new ListViewItem(new string[] {
                    (i + 1).ToString(),
                    _listPhieuChuyen[i].MaHoSo,
                    _listPhieuChuyen[i].SoBienNhan,
                    _listPhieuChuyen[i].SoPhieu,
                    _listPhieuChuyen[i].IdBienDong,
                    _listPhieuChuyen[i].IdChuSuDungThuaDat }));
            }
            // With no rows the sign button stays disabled, so the sign handler never iterates a
            // null list.
            btnKySo.Enabled = listViewHoSo.Items.Count > 0;
            lblStatus.Text = "Có " + listViewHoSo.Items.Count + " phiếu chuyển. " + _currentUserInfo;
        }

        private void listViewHoSo_Click(object sender, EventArgs e)
        {
            if (listViewHoSo.SelectedItems.Count == 0) return;
            var selectedItem = listViewHoSo.SelectedItems[0];
            try
            {
                // Fetches the slip again from the back end on every click; nothing is cached
                // between clicks.
                OutputLpmData phieuChuyen = FormSignXmlThue.TaiPhieuChuyen(_token, selectedItem.SubItems[4].Text, selectedItem.SubItems[5].Text, _isCadas);
                wbThongTinChiTiet.DocumentText = phieuChuyen?.PhieuChuyenThueTemplate ?? "";
                lblStatus.Text = phieuChuyen == null ? "Không tải được thông tin phiếu chuyển!" : "Phiếu chuyển " + selectedItem.SubItems[3].Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Không tải được thông tin phiếu chuyển! " + ex.Message);
            }
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async Task btnKySo_Click(object sender, EventArgs e)
        {
            // Disabled for the whole pass so a second click cannot start another pass while this
            // one awaits; success closes the form, so it is re-enabled only after errors.
            btnKySo.Enabled = false;
            var loi = new List<string>();
            try
            {
                // Signs every loaded slip, not just the selected row.
                foreach (var hoSo in _listPhieuChuyen)
                {
                    lblStatus.Text = "Ký số phiếu chuyển " + hoSo.SoPhieu;
                    OutputLpmData phieuChuyen = FormSignXmlThue.TaiPhieuChuyen(_token, hoSo.IdBienDong, hoSo.IdChuSuDungThuaDat, _isCadas);
                    // A slip without XML content is never passed to KySoPhieuChuyen and is
                    // reported under its MaHoSo.
                    string ketQua = phieuChuyen == null || string.IsNullOrEmpty(phieuChuyen.noiDungPhieuChuyen)
                        ? "Không tải được thông tin phiếu chuyển!"
                        : await FormSignXmlThue.KySoPhieuChuyen(_token, hoSo.IdBienDong, hoSo.IdChuSuDungThuaDat, _isCadas, _kySoFile == "1", phieuChuyen, PATH_WEBSERVER);
                    // KySoPhieuChuyen returns null on success, so only failures add a line.
                    if (ketQua != null) loi.Add(hoSo.MaHoSo + ": " + ketQua);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so later slips are not tried; slips already recorded
                // stay recorded.
                loi.Add(ex.Message);
            }
            if (loi.Count == 0)
            {
                lblStatus.Text = "Ký số thành công.";
                MessageBox.Show("Ký số danh sách phiếu chuyển thành công!");
                Close();
                return;
            }
            lblStatus.Text = "Có lỗi khi thực hiện ký số.";
            MessageBox.Show("Có lỗi khi thực hiện ký số: " + string.Join(Environment.NewLine, loi));
            btnKySo.Enabled = true;
        }
    }
}
