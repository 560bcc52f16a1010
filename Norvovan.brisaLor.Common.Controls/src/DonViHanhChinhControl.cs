/*
 * Reads administrative units from the single DVHC table, where the codes in a row tell its level.
 * A Tinh row has MaHuyen and MaXa both 0, a Huyen row has MaXa 0 and a nonzero MaHuyen, and a Xa
 * row has a nonzero MaXa. Public methods build an SQLFilter for one level and pass it to a private
 * getXxxByFilter helper, which queries through a new DVHCEntity and maps each DataRow to a view
 * model. The DataTable variants return the raw query result, the Async variants wrap the same
 * query in a started Task, and GetById joins all three levels in one SQL statement.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Norvovan.Framework.Data;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Data.Entities;

namespace Norvovan.brisaLor.Common.Controls
{
    public class DonViHanhChinhControl
    {

        public DonViHanhChinhControl()
        {
        }
        /// <summary>
        /// Returns null when no Tinh row matches. The top of 1 asks the query for a single row.
        /// </summary>
        public TinhViewModel GetTinhById(int maTinh)
        {
            SQLFilter filter = new SQLFilter();
            filter.Add(new SQLWhereClause(DVHCFields.MaTinh, maTinh));
            filter.Add(new SQLWhereClause(DVHCFields.MaHuyen, 0));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            var tinhs = getTinhsByFilter(filter, string.Empty, 1);
            if (tinhs != null && tinhs.Count() > 0)
                return tinhs.First();
            else
                return null;
        }
        public IEnumerable<TinhViewModel> GetTinhsByIds(IEnumerable<int> maTinhs)
        {
            SQLFilter filter = new SQLFilter();
            // maTinhs is turned into an array for the IN clause, so a null sequence throws before
            // any query runs.
            filter.Add(new SQLWhereClause(DVHCFields.MaTinh, maTinhs.ToArray(), SQLOperator.IN));
            filter.Add(new SQLWhereClause(DVHCFields.MaHuyen, 0));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            return getTinhsByFilter(filter, string.Empty, 0);
        }
        public IEnumerable<TinhViewModel> GetTinhs()
        {
            // There is no MaTinh condition, so every Tinh row is returned. The result is null
            // rather than an empty list when there are none.
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, 0));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            return getTinhsByFilter(filter, string.Empty, 0);
        }

        public Task<IEnumerable<TinhViewModel>> GetTinhAsync()
        {

            // The task is created and then started at once, so the query runs on the default
            // scheduler and the caller receives a task that is already running.
            Task<IEnumerable<TinhViewModel>> task = new Task<IEnumerable<TinhViewModel>>(() =>
            {
                SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, 0));
                filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
                return getTinhsByFilter(filter, string.Empty, 0);
            });
            task.Start();
            return task;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows, unlike the Huyen
        /// and Xa helpers. MaTinh is unboxed with (int), so the column must hold an int, and a
        /// DBNull there throws InvalidCastException.
        /// </summary>
        private IEnumerable<TinhViewModel> getTinhsByFilter(SQLFilter filter, string orderBys, int top)
        {
            DVHCEntity dvhcEntity = new DVHCEntity();

            DataTable dt = dvhcEntity.SelectByFilter(filter, "MaTinh,Ten", orderBys, top);
            if (dt != null && dt.Rows.Count > 0)
            {
                List<TinhViewModel> result = new List<TinhViewModel>();
                foreach (DataRow row in dt.Rows)
                {
                    result.Add(new TinhViewModel()
                    {
                        TenTinh = row["Ten"].ToString(),
                        MaTinh = (int)row["MaTinh"]
                    });
                }
                return result;
            }
            else
                return null;
        }
        private IEnumerable<HuyenViewModel> getHuyensByFilter(SQLFilter filter, string orderBys, int top)
        {
            DVHCEntity dvhcEntity = new DVHCEntity();
            DataTable dt = dvhcEntity.SelectByFilter(filter, "MaHuyen,MaTinh,Ten", orderBys, top);
            // The list is created before the check, so an empty result comes back as an empty
            // list, never as null.
            List<HuyenViewModel> result = new List<HuyenViewModel>();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    result.Add(new HuyenViewModel()
                    {
                        TenHuyen = row["Ten"].ToString(),
                        MaTinh = (int)row["MaTinh"],
                        MaHuyen = (int)row["MaHuyen"]
                    });
                }
            }
            return result;
        }
        public IEnumerable<HuyenViewModel> GetHuyens()
        {
            // MaHuyen greater than 0 together with MaXa 0 selects Huyen rows across every Tinh.
            // GetHuyensByTinhId uses NotEqual 0 instead, which also admits negative codes.
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, 0, SQLOperator.GreaterThan));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            return getHuyensByFilter(filter, string.Empty, 0);
        }
        public Task<IEnumerable<HuyenViewModel>> GetHuyenAsync()
        {
            Task<IEnumerable<HuyenViewModel>> task = new Task<IEnumerable<HuyenViewModel>>(() =>
            {
                SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, 0, SQLOperator.GreaterThan));
                filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
                return getHuyensByFilter(filter, string.Empty, 0);
            });
            task.Start();
            return task;
        }
        public IEnumerable<HuyenViewModel> GetHuyensByTinhId(int id)
        {
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaTinh, id));
            filter.Add(new SQLWhereClause(DVHCFields.MaHuyen, 0, SQLOperator.NotEqual));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            return getHuyensByFilter(filter, string.Empty, 0);
        }
        /// <summary>
        /// Uses the same filter as GetHuyensByTinhId but returns the DataTable as queried, with
        /// columns MaHuyen, MaTinh and Ten, and no mapping to view models.
        /// </summary>
        public DataTable GetHuyensByTinhId_DataTable(int id)
        {
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaTinh, id));
            filter.Add(new SQLWhereClause(DVHCFields.MaHuyen, 0, SQLOperator.NotEqual));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            DVHCEntity dvhcEntity = new DVHCEntity();
            return dvhcEntity.SelectByFilter(filter, "MaHuyen,MaTinh,Ten");
        }
        public HuyenViewModel GetHuyenById(int maHuyen)
        {
            SQLFilter filter = new SQLFilter();
            // MaTinh is not filtered, so MaHuyen alone picks out the Huyen, and only the first
            // matching row is returned.
            filter.Add(new SQLWhereClause(DVHCFields.MaHuyen, maHuyen));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            var huyens = getHuyensByFilter(filter, string.Empty, 1);
            if (huyens != null && huyens.Count() > 0)
                return huyens.First();
            else
                return null;
        }
        public IEnumerable<HuyenViewModel> GetHuyensByIds(IEnumerable<int> maHuyens)
        {
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, maHuyens.ToArray(), SQLOperator.IN));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0));
            return getHuyensByFilter(filter, string.Empty, 0);
        }


        /// <summary>
        /// orderBys and top are accepted but not passed on, because the query uses only the filter
        /// and the column list. GetXaById therefore receives every matching row and keeps the
        /// first.
        /// </summary>
        private IEnumerable<XaViewModel> getXasByFilter(SQLFilter filter, string orderBys, int top)
        {
            DVHCEntity dvhcEntity = new DVHCEntity();
            DataTable dt = dvhcEntity.SelectByFilter(filter, "MaXa,Ten,MaHuyen");
            List<XaViewModel> result = new List<XaViewModel>();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    result.Add(new XaViewModel()
                    {
                        TenXa = row["Ten"].ToString(),
                        MaXa = (int)row["MaXa"],
                        MaHuyen = (int)row["MaHuyen"]
                    });
                }
            }
            return result;
        }

        public IEnumerable<XaViewModel> GetXasByHuyenId(int id)
        {
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, id));
            // The condition MaXa not 0 leaves out the Huyen row itself, which has the same MaHuyen
            // but MaXa 0.
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0, SQLOperator.NotEqual));
            return getXasByFilter(filter, string.Empty, 0);
        }
        public DataTable GetXasByHuyenId_DataTable(int id)
        {
            DVHCEntity dvhcEntity = new DVHCEntity();
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaHuyen, id));
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, 0, SQLOperator.NotEqual));
            return dvhcEntity.SelectByFilter(filter, "MaXa,Ten,MaHuyen");
        }

        public XaViewModel GetXaById(int maXa)
        {
            // A maXa of 0 would also match Huyen and Tinh rows, since those rows carry MaXa 0.
            SQLFilter filter = new SQLFilter(new SQLWhereClause(DVHCFields.MaXa, maXa));
            var xas = getXasByFilter(filter, string.Empty, 1);
            if (xas != null && xas.Count() > 0)
                return xas.First();
            else
                return null;
        }
        public IEnumerable<XaViewModel> GetXasByIds(IEnumerable<int> maXas)
        {
            SQLFilter filter = new SQLFilter();
            filter.Add(new SQLWhereClause(DVHCFields.MaXa, maXas.ToArray(), SQLOperator.IN));
            return getXasByFilter(filter, string.Empty, 0);
        }

        /// <summary>
        /// Resolves a Xa code to its full chain in one statement, with DVHC aliased three times.
        /// MaHuyen comes from the Xa row and MaTinh comes from the joined Huyen row. Because these
        /// are left joins, a Xa with no Huyen row still returns a row, but Huyen.MaTinh is then
        /// DBNull and the (int) cast throws InvalidCastException. If only the Tinh row is missing,
        /// TenTinh becomes an empty string.
        /// </summary>
        public DonViHanhChinhViewModel GetById(int maXa)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select top(1) Xa.MaDVHC, Xa.MaXa, Xa.Ten as TenXa,Xa.MaHuyen,Huyen.Ten as TenHuyen,Huyen.MaTinh, Tinh.Ten as TenTinh ");
            sb.AppendLine("from DVHC as Xa  ");
            sb.AppendLine("left join DVHC as Huyen on (Xa.MaHuyen = Huyen.MaHuyen and Huyen.MaXa = 0)  ");
            sb.AppendLine("left join DVHC as Tinh on (Huyen.MaTinh = Tinh.MaTinh and Tinh.MaHuyen = 0 and Tinh.MaXa = 0)  ");
            // maXa is an int formatted straight into the SQL text, so 12345 gives where Xa.MaXa =
            // 12345. top(1) keeps a single row even if codes repeat.
            sb.AppendFormat("where Xa.MaXa = {0}  ", maXa);
            DataTable dt = Context.Database.GetDataTable(sb.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                return new DonViHanhChinhViewModel()
                {
                    TenXa = dt.Rows[0]["TenXa"].ToString(),
                    MaXa = (int)dt.Rows[0]["MaXa"],
                    TenHuyen = dt.Rows[0]["TenHuyen"].ToString(),
                    MaHuyen = (int)dt.Rows[0]["MaHuyen"],
                    TenTinh = dt.Rows[0]["TenTinh"].ToString(),
                    MaTinh = (int)dt.Rows[0]["MaTinh"]
                };
            }
            else
                return null;
        }
    }
}
