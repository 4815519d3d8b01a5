/*
 * Stores and reloads temporary menus through Dao.MenuDao, converting between the view model Menus
 * and the storage model Menu. On save, BrandCode goes into DinnerCardNo and IsHangBill into
 * HasHangBill, and the UserTempMenus list is serialized to JSON in Content. Both query methods
 * reverse these three mappings, using JsonStringToModel to rebuild the list from Content. Queries
 * return null when ds.DsIsNull() reports no data. Delete methods count success as more than zero
 * affected rows.
 */
using System.Collections.Generic;
using System.Data;
using AutoMapper;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using Menu = SOLRITRA.Client.Model.Menu;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Utils.Objects;
using Tools;

namespace SOLRITRA.Client.Service
{
    public class MenuService
    {
        /// <summary>
        /// Inside this class, calls written as Dao.Save, Dao.Query and Dao.Delete go to this field.
        /// </summary>
        private Dao.MenuDao Dao = new Dao.MenuDao();

        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <returns></returns>
        public bool Save(Menus model)
        {
            #region TempMenu 转换

            // Members not named here are copied by matching name. The nested menu list is
            // flattened into one JSON string column.
            MapperConfiguration configMenu = new MapperConfiguration(ctx =>
                ctx.CreateMap<Menus, Menu>()
                .ForMember(dest => dest.DinnerCardNo, opt => opt.MapFrom(src => src.BrandCode))
                .ForMember(dest => dest.HasHangBill, opt => opt.MapFrom(src => src.IsHangBill))
                .ForMember(dest => dest.Content, opt => opt.MapFrom(src => JsonHelper.ToJson(src.UserTempMenus)))
            );
            #endregion

            var mapperMenu = configMenu.CreateMapper();

            // The save counts as successful only when the DAO reports more than zero affected
            // rows.
            return Dao.Save(mapperMenu.Map<Model.Menu>(model)) > 0;
        }

        /// <summary>
        /// 查询数据集合
        /// </summary>
        /// <returns></returns>
        public List<Menus> Query(BusinessModel businessModel, string tableCode = "")
        {
            DataSet ds = null;
            // In Dinner mode rows are selected by table code. In every other mode tableCode is
            // ignored and rows are selected by business model.
            if (businessModel == BusinessModel.Dinner)
            {
                ds = Dao.QueryByTableCode(tableCode);
            }
            else
                ds = Dao.Query(businessModel);

            // Callers get null, not an empty list, when the query returns nothing.
            if (ds.DsIsNull())
                return null;

            // Only the first table of the DataSet is converted; any further tables are ignored.
            List<Menu> menus = DataTableHelper.DataTableToList<Menu>(ds.Tables[0]);
            // Content that is empty or fails to parse becomes a null UserTempMenus, so one bad row
            // does not break the whole query.
            MapperConfiguration configMenu = new MapperConfiguration(ctx =>
                ctx.CreateMap<Menu, Menus>()
                    .ForMember(dest => dest.BrandCode, opt => opt.MapFrom(src => src.DinnerCardNo))
                    .ForMember(dest => dest.IsHangBill, opt => opt.MapFrom(src => src.HasHangBill))
                    .ForMember(dest => dest.UserTempMenus, opt => opt.MapFrom(src => JsonStringToModel(src.Content)))
            );
            var mapperMenu = configMenu.CreateMapper();
            return mapperMenu.Map<List<Menus>>(menus);
        }

        /// <summary>
        /// 查询单个菜单
        /// </summary>
        /// <returns></returns>
        public Menus Query(string id)
        {
            DataSet ds = Dao.Query(id);
            if (ds.DsIsNull())
                return null;

            // Only the first row is mapped, even if the query returns more than one.
            Menu menu = DataTableHelper.DataRowToModel<Menu>(ds.Tables[0].Rows[0]);
            MapperConfiguration configMenu = new MapperConfiguration(ctx =>
                ctx.CreateMap<Menu, Menus>()
                .ForMember(dest => dest.BrandCode, opt => opt.MapFrom(src => src.DinnerCardNo))
                .ForMember(dest => dest.IsHangBill, opt => opt.MapFrom(src => src.HasHangBill))
                .ForMember(dest => dest.UserTempMenus, opt => opt.MapFrom(src => JsonStringToModel(src.Content)))
            );
            var mapperMenu = configMenu.CreateMapper();
            return mapperMenu.Map<Menus>(menu);
        }

        /// <summary>
        /// 清空临时菜单
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // With no id, all temporary menus are removed; the result is false when nothing was
            // deleted.
            return Dao.Delete() > 0;
        }

        /// <summary>
        /// 删除临时菜单
        /// </summary>
        /// <returns></returns>
        public bool Delete(string id)
        {
            try
            {
                // A zero row count and an exception both give false, so callers cannot tell a
                // missing id from an error.
                return Dao.Delete(id) > 0;
            }
            catch (System.Exception ex)
            {
                // The exception is logged with the id and swallowed instead of reaching the
                // caller.
                LogHelper.Error("结账成功后，删除临时菜品失败，Id：" + id + "，异常：", ex);
                return false;
            }
        }

        #region tools
        /// <summary>
        /// JsonString 转换 Model
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        private List<UserTempMenu> JsonStringToModel(string jsonString)
        {
            try
            {
                // Null or empty Content means the menu has no stored items, and the result is null
                // rather than an empty list.
                if (string.IsNullOrEmpty(jsonString))
                    return null;
                return JsonHelper.ToObject<List<UserTempMenu>>(jsonString);
            }
            catch (System.Exception ex)
            {
                // The raw JSON is logged with the error, and null is returned, the same as for
                // empty input.
                LogHelper.ErrorFormat("转换临时菜单失败,数据：{0}，异常:{1}", jsonString,ex);
                return null;
            }
        }
        #endregion
    }
}
