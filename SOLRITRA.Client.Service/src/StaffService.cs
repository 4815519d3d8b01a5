/*
 * Reads and writes local staff records through StaffDao. Data sets are turned into Staff models,
 * and affected-row counts are turned into booleans.
 */
using SOLRITRA.Client.Dao;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Utils;
using System.Collections.Generic;
using Tools;

namespace SOLRITRA.Client.Service
{
    public class StaffService
    {
        StaffDao Dao = new StaffDao();

        public bool Save(Staff model)
        {
            // Success means the DAO reported more than zero affected rows.
            return Dao.Save(model) > 0 ;
        }

        public List<Staff> GetStaff()
        {
            var ds = Dao.GetStaff();

            // When the data set is judged empty, null is returned instead of an empty list.
            if (ObjHelper.DsIsNull(ds))
                return null;

            return DataTableHelper.DataTableToList<Staff>(ds.Tables[0]);
        }

        public Staff GetStaff(string code)
        {
            var ds = Dao.GetStaff(code);

            if (ObjHelper.DsIsNull(ds))
                return null;

            // Only the first row is used, even if the code matches several.
            return DataTableHelper.DataRowToModel<Staff>(ds.Tables[0].Rows[0]);
        }

        public bool Delete(string staffCode)
        {
            // False means no row was removed, for example because the code is unknown.
            return Dao.Delete(staffCode) > 0;
        }

    }
}
