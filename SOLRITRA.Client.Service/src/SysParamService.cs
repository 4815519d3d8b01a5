/*
 * Reads and writes per-store configuration entries, each keyed by a store id and a key code,
 * through one SysParamsDao. Lookups return DataSets, which DataTableHelper turns into SysParam
 * models, and a DataSet the helper judges empty becomes null. QueryValue and GetValue build on the
 * single-entry Query: the first falls back to a string, the second adds a typed conversion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRITRA.Client.Dao;
using SOLRITRA.Client.Model;
using Tools;

namespace SOLRITRA.Client.Service
{
    public class SysParamService
    {
        /// <summary>
        /// Created with the service, so every call on one service instance goes through the same
        /// DAO object.
        /// </summary>
        private SysParamsDao Dao = new SysParamsDao();
        /// <summary>
        /// 保存单条系统配置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Save(SysParam model)
        {
            // The existence check uses both StoreId and KeyCode. An empty result leads to Add and
            // anything else to Update, so saving the same pair twice updates the entry.
            object obj = Dao.Exists(model.StoreId, model.KeyCode);
            if (StrHelper.IsNullOrDbNull(obj))
            {
                return Dao.Add(model);
            }
            else
            {
                return Dao.Update(model);
            }
        }
        /// <summary>
        /// 保存系统配置
        /// </summary>
        /// <param name="sysParams"></param>
        /// <returns></returns>
        public bool Save(List<SysParam> sysParams)
        {
            return Dao.Save(sysParams);
        }
        /// <summary>
        /// 得到门店Id
        /// </summary>
        /// <returns></returns>
        public string GetStoreId()
        {
            object obj = Dao.GetStoreId();
            // A store id the helper reports as null or DBNull comes back as null, not as an empty
            // string.
            if(StrHelper.IsNullOrDbNull(obj))
            {
                return null;
            }
            return obj.ToString();
        }
        /// <summary>
        /// 删除系统配置
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Delete(string storeId, string key)
        {
            return Dao.Delete(storeId, key);
        }
        /// <summary>
        /// 单条查询
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public SysParam Query(string storeId, string key)
        {
            DataSet ds = Dao.Query(storeId, key);
            if(ObjHelper.DsIsNull(ds)) return null;
            // Only the first row of the first table is mapped, and any further rows for the same
            // store and key are ignored.
            return DataTableHelper.DataRowToModel<SysParam>(ds.Tables[0].Rows[0]);
        }
        /// <summary>
        /// 查询指定项
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public List<SysParam> QueryArr(string storeId, params string[] keys)
        {
            DataSet ds = Dao.QueryArr(storeId, keys);
            if (ObjHelper.DsIsNull(ds)) return null;
            return DataTableHelper.DataTableToList<SysParam>(ds.Tables[0]);
        }
        /// <summary>
        /// 查询值
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="keyCode"></param>
        /// <returns></returns>
        public string QueryValue(string storeId, string keyCode)
        {
            SysParam sysParam = Query(storeId, keyCode);
            // A missing entry gives string.Empty, so callers cannot tell it apart from an entry
            // stored with an empty value.
            if (sysParam == null) return string.Empty;
            return sysParam.KeyValue;
        }
        /// <summary>
        /// 获取配置值，转换成指定类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="storeId"></param>
        /// <param name="keyCode"></param>
        /// <returns></returns>
        public T GetValue<T>(string storeId, string keyCode)
        {
            SysParam sysParam = Query(storeId, keyCode);
            if (sysParam == null) return default(T);
            Type type = typeof(T);
            try
            {
                // 枚举
                if (type.IsEnum)
                {
                    // Enum.Parse matches member names case-sensitively or accepts a numeric
                    // string. An unknown name throws and is caught below.
                    return (T)Enum.Parse(type, sysParam.KeyValue);
                }
                // 可空型
                if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(System.Nullable<>)))
                {
                    System.ComponentModel.NullableConverter nullableConverter = new System.ComponentModel.NullableConverter(type);
                    // Convert.ChangeType cannot target Nullable<T>, so the underlying type is used
                    // instead. For example, T = int? with KeyValue "5" converts to int 5, and the
                    // cast then wraps it as int?.
                    type = nullableConverter.UnderlyingType;
                }

                // 把string 转换成指定T类型
                return (T)Convert.ChangeType(sysParam.KeyValue, type);
            }
            catch (System.Exception)
            {
                // Every parse or conversion failure, such as "abc" for int, ends here. So
                // default(T) can mean either a missing entry or an unparsable value.
                return default(T);
            }
        }
        /// <summary>
        /// 查询系统配置
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public List<SysParam> Query(string storeId)
        {
            DataSet ds = Dao.Query(storeId);
            if (ObjHelper.DsIsNull(ds)) return null;
            return DataTableHelper.DataTableToList<SysParam>(ds.Tables[0]);
        }
    }
}
