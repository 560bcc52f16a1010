/*
 * Maps a BODY element of the TBT query reply to one ROW holding the query parameters, the KETQUA
 * summary and the taxpayer list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "BODY")]
    public class TruyVanTBTBodyResponse
    {
        [XmlElement(ElementName = "ROW")]
        public TruyVanTBTRowResponse Row { get; set; }
    }

    [XmlRoot(ElementName = "ROW")]
    public class TruyVanTBTRowResponse
    {
        [XmlElement(ElementName = "THAMSO")]
        public ThamSoTruyVanTBTRequest ThamSo { get; set; }

        [XmlElement(ElementName = "KETQUA")]
        public TruyVanTBTKetQuaResponse KetQua { get; set; }

        /// <summary>
        /// Each NNT element becomes one list item, with no wrapper element; a reply without NNT
        /// elements yields no items.
        /// </summary>
        [XmlElement(ElementName = "NNT")]
        public List<TruyVanTBTNNTResponse> NguoiNopThue { get; set; }
    }
}
