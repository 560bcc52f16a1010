/*
 * Turns a ChuoiGiaTriViewModel or a key into a ChuoiGiaTriEntity, runs the entity's own Update,
 * Delete or Insert, and reports the outcome as a result view model instead of letting exceptions
 * escape. Each call builds a fresh entity, so no state is shared between calls. Any exception is
 * caught, and its message is copied into the result with Status set to false.
 */
using System;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Data.Entities;

namespace Norvovan.brisaLor.Common.Controls
{
    public class ChuoiGiaTriControl
    {
        public ChuoiGiaTriControl()
        {
        }

        public UpdateDeleteResultViewModel UpdateChuoiGiaTri(ChuoiGiaTriViewModel giatri)
        {
            UpdateDeleteResultViewModel result = new UpdateDeleteResultViewModel();
            try
            {
                // All nine fields are copied one to one from the view model. A field added to
                // either side must also be added here and in InsertChuoiGiaTri.
                ChuoiGiaTriEntity item = new ChuoiGiaTriEntity()
                {
                    Ma = giatri.Ma,
                    Ten = giatri.Ten,
                    MoTa = giatri.MoTa,
                    TuSo = giatri.TuSo,
                    DenSo = giatri.DenSo,
                    SoHienTai = giatri.SoHienTai,
                    DoDaiChuoiSo = giatri.DoDaiChuoiSo,
                    TienTo = giatri.TienTo,
                    HauTo = giatri.HauTo
                };
                // Whatever Update returns is converted to a bool by Convert.ToBoolean. Message is
                // set only in the catch, never on the normal path.
                result.Status = Convert.ToBoolean(item.Update());
            }
            catch (Exception e)
            {
                result.Status = false;
                result.Message = e.Message;
            }
            return result;
        }

        public UpdateDeleteResultViewModel DeleteById(string ma)
        {
            UpdateDeleteResultViewModel result = new UpdateDeleteResultViewModel();
            try
            {
                // Only the key is set, so Delete works from Ma alone.
                ChuoiGiaTriEntity item = new ChuoiGiaTriEntity()
                {
                    Ma = ma
                };
                int count = item.Delete();
                // count is the number that Delete returns. Zero, for example for an Ma that
                // matches nothing, gives the failure message with Status false.
                if (count > 0)
                {
                    result.Message = "Xóa Chuỗi giá trị thành công!";
                    result.Status = true;
                    result.ModelState = null;
                }
                else
                {
                    result.Message = "Xóa Chuỗi giá trị không thành công!";
                    result.Status = false;
                    result.ModelState = null;
                }
            }
            catch (Exception e)
            {
                result.Status = false;
                result.Message = e.Message;
            }
            return result;
        }

        public AddResultViewModel InsertChuoiGiaTri(ChuoiGiaTriViewModel giatri)
        {
            AddResultViewModel result = new AddResultViewModel();

            try
            {
                ChuoiGiaTriEntity item = new ChuoiGiaTriEntity()
                {
                    Ma = giatri.Ma,
                    Ten = giatri.Ten,
                    MoTa = giatri.MoTa,
                    TuSo = giatri.TuSo,
                    DenSo = giatri.DenSo,
                    SoHienTai = giatri.SoHienTai,
                    DoDaiChuoiSo = giatri.DoDaiChuoiSo,
                    TienTo = giatri.TienTo,
                    HauTo = giatri.HauTo
                };
                // NewId is read from item.Ma after Insert runs, so it holds whatever key the
                // entity has at that point.
                result.Status = item.Insert();
                result.NewId = item.Ma;
            }
            catch (Exception e)
            {
                result.Message = e.Message;
                result.Status = false;
            }
            return result;
        }
    }
}
