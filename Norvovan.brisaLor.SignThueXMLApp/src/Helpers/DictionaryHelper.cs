/*
 * Keeps two in-memory code tables with helpers to read them: one maps land-use purpose codes to
 * their Vietnamese names, and the other maps land-origin codes to their descriptions. A raw code
 * first goes through ChuanHoaDuLieu, which trims it and keeps only the part before a colon. The
 * result is then looked up with GetTenMucDichSuDungDat or GetTenNguonGocSuDungDat. Each of these
 * takes the table to search as an argument and returns null on a miss. Both tables are public
 * static fields, built once per process and shared by every caller.
 */
using System;
using System.Collections.Generic;

namespace Norvovan.brisaLor.SignThueXMLApp.Helpers
{
    /// <summary>
    /// Has only static members, and static field initializers fill the dictionaries on first use of
    /// the class. If an initializer throws, every later access to the class throws
    /// TypeInitializationException.
    /// </summary>
    public class DictionaryHelper
    {
        /// <summary>
        /// The collection initializer calls Add for each pair, so adding a key that is already
        /// present makes type initialization fail rather than overwrite the entry. Keys use the
        /// default ordinal, case-sensitive comparer: "odt" misses "ODT", and "ĐXC" begins with Đ,
        /// so "DXC" does not find it. Values come back exactly as stored, including the trailing
        /// spaces in entries such as RPH and RSX. The field is public and mutable, so an Add or
        /// Remove by any caller changes the table for all callers.
        /// </summary>
        public static Dictionary<string, string> _dictionaryOfTenMucDichSuDung = new Dictionary<string, string>()
        {
            {"DBV", "Đất công trình bưu chính viễn thông"},
            {"TMD", "Đất thương mại dịch vụ"},
            {"SKX", "Đất sản xuất vật liệu xây dựng, làm đồ gốm"},
            {"SON", "Đất sông ngòi, kênh, rạch, suối"},
            {"DKV", "Đất khu vui chơi, giải trí công cộng"},
            {"DRA", "Đất bãi thải, xử lý chất thải"},
            {"NTD", "Đất làm nghĩa trang, nghĩa địa, nhà tang lễ, NHT"},
            {"NKH", "Đất nông nghiệp khác"},
            {"TIN", "Đất cơ sở tín ngưỡng"},
            {"DTT", "Đất xây dựng cơ sở thể dục thể thao"},
            {"SKK", "Đất khu công nghiệp"},
            {"SKN", "Đất cụm công nghiệp"},
            {"SKT", "Đất khu chế xuất"},
            {"SKC", "Đất cơ sở sản xuất phi nông nghiệp"},
            {"SKS", "Đất sử dụng cho hoạt động khoáng sản"},
            {"DXH", "Đất xây dựng  cơ sở dịch vụ xã hội"},
            {"DGD", "Đất xây dựng cơ sở giáo dục và đào tạo"},
            {"DKH", "Đất xây dựng cơ sở khoa học và công nghệ"},
            {"DTS", "Đất xây dựng trụ sở của tổ chức sự nghiệp"},
            {"DVH", "Đất  xây dựng cơ sở văn hóa"},
            {"DYT", "Đất xây dựng sở y tế"},
            {"DNG", "Đất xây dựng cơ sở ngoại giao"},
            {"DSK", "Đất xây dựng công trình sự nghiệp khác"},
            {"TSC", "Đất xây dựng trụ sở cơ quan"},
            {"CQP", "Đất quốc phòng"},
            {"CAN", "Đất an ninh"},
            {"DGT", "Đất giao thông"},
            {"DTL", "Đất thuỷ lợi"},
            {"DDT", "Đất có di tích lịch sử - văn hóa"},
            {"DDL", "Đất danh lam thắng cảnh"},
            {"LUA", "Đất lúa"},
            {"CHN", "Đất trồng cây hàng năm"},
            {"Ký hiệu", "Mục đích xây chùa"},
            {"LMU", "Đất làm muối"},
            {"DSH", "Đất sinh hoạt cộng đồng"},
            {"DNL", "Đất công trình năng lượng"},
            {"DCH", "Đất chợ"},
            {"DCK", "Đất công trình công cộng khác"},
            {"BCS", "Đất bằng chưa sử dụng"},
            {"DCS", "Đất đồi núi chưa sử dụng"},
            {"NCS", "Núi đá không có rừng cây"},
            {"ONT", "Đất ở tại nông thôn"},
            {"LUC", "Đất chuyên trồng lúa nước"},
            {"LUK", "Đất trồng lúa nước còn lại"},
            {"LUN", "Đất trồng lúa nương"},
            {"ODT", "Đất ở tại đô thị"},
            {"NTS", "Đất nuôi trồng thủy sản"},
            {"TON", "Đất cơ sở tôn giáo"},
            {"MNC", "Đất có mặt nước chuyên dùng"},
            {"BHK", "Đất bằng trồng cây hàng năm khác"},
            {"NHK", "Đất nương rẫy trồng cây hàng năm khác"},
            {"PNK", "Đất phi nông nghiệp khác"},
            {"RPH", "Đất rừng phòng hộ "},
            {"CLN", "Đất trồng cây lâu năm "},
            {"RSX", "Đất rừng sản xuất  "},
            {"RDD", "Đất rừng đặc dụng "},
            {"HNK", "Đất trồng cây hàng năm khác"},
            {"OCT", "Đất ở"},
            {"LCN", "Đất lúa khác"},
            {"CSK", "Đất sản xuất, kinh doanh phi nông nghiệp"},
            {"LNK", "Đất trồng lúa nước khác"},
            {"ĐXC", "Đất xây chùa"},
        };
        /// <summary>
        /// Has the same shape and comparer rules as the purpose table. Keys are matched whole and
        /// never parsed, so "NCN*DG-KTT" is its own entry and does not fall back to "DG-KTT". A
        /// compound code not listed here gives null.
        /// </summary>
        public static Dictionary<string, string> _dictionaryOfNguonGocSuDungDat = new Dictionary<string, string>()
        {
            {"DT-THN", "Nhà nước cho thuê đất trả tiền thuê đất hàng năm"},
            {"CN-KTT", "Nhà nước công nhận quyền sử dụng đất như Nhà nước giao đất không thu tiền sử dụng đất"},
            {"CN-TML", "Nhà nước công nhận quyến sử dụng đất như Nhà nước cho thuê đất trả tiền một lần"},
            {"CN-THN", "Nhà nước công nhận quyến sử dụng đất như Nhà nước cho thuê đất trả tiền hàng năm"},
            {"CN-CTT", "Nhà nước công nhận quyền sử dụng đất như Nhà nước giao đất có thu tiền sử dụng đất"},
            {"DT-KKT", "Thuê đất của doanh nghiệp đầu tư hạ tầng khu kinh tế"},
            {"DT-KCC", "Thuê đất của doanh nghiệp đầu tư hạ tầng khu công nghệ cao"},
            {"SH-NCC", "Sở hữu căn hộ nhà chung cư"},
            {"NCN*DG-KTT", "Nhận chuyển nhượng đất được Nhà nước giao đất không thu tiền sử dụng đất"},
            {"NCN*DG-CTT", "Nhận chuyển nhượng đất được Nhà nước giao đất có thu tiền sử dụng đất"},
            {"NCN*CNQ-CTT", "Nhận chuyển nhượng đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NCN*CNQ-KTT", "Nhận chuyển nhượng đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NTC*DG-KTT", "Được tặng cho đất được Nhà nước giao đất không thu tiền sử dụng đất"},
            {"NTC*DG-CTT", "Được tặng cho đất được Nhà nước giao đất có thu tiền sử dụng đất"},
            {"NTC*CNQ-KTT", "Được tặng cho đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NTC*CNQ-CTT", "Được tặng cho đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTK*CNQ-KTT", "Nhận thừa kế đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NTK*CNQ-CTT", "Nhận thừa kế đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTK*DG-KTT", "Nhận thừa kế đất được Nhà nước giao đất không thu tiền sử dụng đất"},
            {"NTK*DG-CTT", "Nhận thừa kế đất được Nhà nước giao đất có thu tiền sử dụng đất"},
            {"CNQ-KTT", "Công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"CNQ-CTT", "Công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTT*CNQ-CTT", "Nhận thỏa thuận đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTT*CNQ-KTT", "Nhận thỏa thuận đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NTT*DG-KTT", "Nhận thỏa thuận đất được Nhà nước giao đất không thu tiền sử dụng đất"},
            {"NTT*DG-CTT", "Nhận thỏa thuận đất được Nhà nước giao đất có thu tiền sử dụng đất"},
            {"NPC*CNQ-CTT", "Nhận phân chia tài sản là đất được Nhà nước Công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NPC*CNQ-KTT", "Nhận phân chia tài sản là đất được Nhà nước Công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NPC*DG-KTT", "Nhận phân chia tài sản là đất được Nhà nước giao đất không thu tiền sử dụng đất"},
            {"NPC*DG-CTT", "Nhận phân chia tài sản là đất được Nhà nước giao đất có thu tiền sử dụng đất"},
            {"TDG*CNQ-CTT", "Trúng đấu giá đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"TDG*CNQ-KTT", "Trúng đấu giá đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"CNQ", "Nhà nước công nhận QSDĐ"},
            {"DT-KCN", "Là trường hợp thuê, thuê lại quyền sử dụng đất của doanh nghiệp đầu tư hạ tầng trong khu công nghiệp, bao gồm cả trường hợp thuê, thuê lại quyền sử dụng đất đối với đất để xây dựng nhà xưởng, cơ sở dịch vụ công nghệ cao và sản xuất, kinh doanh sản phẩm cô"},
            {"NTC*NTK*CNQ-KTT", "Được tặng cho đất được Nhận thừa kế đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"THA*DG-CTT", "Thực hiện quyết định thi hành án được công nhân như QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"THA*DG-KTT", "Thực hiện quyết định thi hành án được công nhân như QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NCD*CNQ-CTT", "Nhận chuyển đổi đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NCD*CNQ-KTT", "Nhận chuyển đổi đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"TDG*DG-CTT", "Trúng đấu giá đất được nhà nước giao đất có thu tiền sử dụng đất"},
            {"TDG*DG-KTT", "Trúng đấu giá đất được nhà nước giao đất không thu tiền sử dụng đất"},
            {"NTS*CNQ-KTT", "Nhập tài sản đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NTS*CNQ-CTT", "Nhập tài sản đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"THQD*CNQ-KTT", "Thực hiện QĐ (hoặc bản án) của tòa án được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"THQD*CNQ-CTT", "Thực hiện QĐ (hoặc bản án) của tòa án được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTT*NPC*CNQ-CTT", "Nhận thỏa thuận phân chia tài sản là đất được Nhà nước Công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTT*NTS*CNQ-CTT", "Nhận thỏa thuận nhập tài sản đất được công nhận QSDĐ như giao đất có thu tiền sử dụng đất"},
            {"NTT*NTS*CNQ-KTT", "Nhận thỏa thuận nhập tài sản đất được công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"NTT*NPC*CNQ-KTT", "Nhận thỏa thuận phân chia tài sản là đất được Nhà nước Công nhận QSDĐ như giao đất không thu tiền sử dụng đất"},
            {"DG-KTT", "Nhà nước giao đất không thu tiền sử dụng đất"} ,
            {"DG-CTT", "Nhà nước giao đất có thu tiền sử dụng đất" },
            {"DT-TML", "Nhà nước cho thuê đất trả tiền một lần"},
            {"TTT-QDTH", "Tách hợp thửa Thực hiện quyết định thi hành án được công nhân như QSDĐ như giao đất có thu tiền sử dụng đất" },
            {"TT-NN-HN", "Tặng cho Nhà nước cho thuê đất trả tiền thuê đất hàng năm" },
            {"TTNN-CNQ", "Thừa kế Nhà nước công nhận quyến sử dụng đất như Nhà nước cho thuê đất trả tiền một lần" },
            {"TTT-NNGD", "Tách hợp thửa Nhà nước công nhận quyến sử dụng đất như Nhà nước cho thuê đất trả tiền một lần" },
            {"CN-NN-TT", "Chuyển nhượng Nhà nước cho thuê đất trả tiền thuê đất hàng năm" },
            {"CN-NN-TT1L", " Chuyển nhượng Nhà nước cho thuê đất trả tiền một lần" },
            {"CN-NN-CCQ", "Chuyển nhượng Nhà nước công nhận quyền sử dụng đất như Nhà nước giao đất không thu tiền sử dụng đất" },
            {"TD-TT", "Thay đổi thông tin tài sản Thuê đất của doanh nghiệp đầu tư hạ tầng khu kinh tế" },
            {"CN-NNNN", "Chuyển nhượng Nhà nước công nhận quyến sử dụng đất như Nhà nước cho thuê đất trả tiền một lần" },
            {"CN-TT-DN", "Chuyển nhượng Thuê đất của doanh nghiệp đầu tư hạ tầng khu kinh tế" }
        };

        /// <summary>
        /// Normalizes a raw code for lookup. Example: "  ODT: Đất ở tại đô thị " trims to "ODT: Đất
        /// ở tại đô thị", the first colon is at index 3, and "ODT" is returned. Only the first
        /// colon counts, and the kept part is not trimmed again, so "ODT :x" yields "ODT ", which
        /// matches no key in either table.
        /// </summary>
        public static string ChuanHoaDuLieu(string ma)
        {
            // A null argument throws NullReferenceException here, and an empty or all-space string
            // comes back as "".
            ma = ma.Trim();
            int index = ma.IndexOf(':');
            // The test is index > 0 rather than >= 0, so a string that starts with a colon, such
            // as ":ODT", is returned whole instead of being cut to an empty code.
            if (index > 0)
            {
                return ma.Substring(0, index);
            }
            return ma;
        }
        /// <summary>
        /// Tests with ContainsKey before reading with the indexer, so a miss returns null instead
        /// of throwing KeyNotFoundException, and callers must check for null. The dictionary
        /// argument alone decides which table is searched, so passing
        /// _dictionaryOfNguonGocSuDungDat works the same way. A null table throws
        /// NullReferenceException, and a null code throws ArgumentNullException from ContainsKey.
        /// </summary>
        public static string GetTenMucDichSuDungDat(Dictionary<string, string> listMucDichSuDungDat,string maMucDich)
        {
            if (listMucDichSuDungDat.ContainsKey(maMucDich))
            {
                return listMucDichSuDungDat[maMucDich];
            }
            return null;
        }
        /// <summary>
        /// Uses the same logic and the same null-on-miss result as GetTenMucDichSuDungDat. The code
        /// must already be normalized: "DG-CTT: ..." only matches after ChuanHoaDuLieu has cut it
        /// to "DG-CTT".
        /// </summary>
        public static string GetTenNguonGocSuDungDat(Dictionary<string, string> listNguonGocDungDat, string maNguonGoc)
        {
            if (listNguonGocDungDat.ContainsKey(maNguonGoc))
            {
                return listNguonGocDungDat[maNguonGoc];
            }
            return null;
        }
    }
}
