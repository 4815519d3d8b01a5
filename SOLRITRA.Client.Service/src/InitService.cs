/*
 * Handles two kinds of work: local database setup, passed through to a Dao.InitDatabase instance,
 * and calls to the server, passed through to a Wcf Common instance. Each server method maps its
 * client DTO to a WCF request type with AutoMapper, calls the matching method on the shared common
 * field, and maps the WCF response back to a response DTO. Most server methods use
 * AutoMapperHelper.MapTo in both directions. Three build a MapperConfiguration on every call to
 * override certain members: IP, TerminalType and ReleaseDate. The only fixed call order is inside
 * CreateDataTables, which calls RemoveDatabase when table creation throws and createFailDelete is
 * set.
 */
using System;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Wcf;
using AutoMapper;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Utils.Objects;

namespace SOLRITRA.Client.Service
{
    public class InitService
    {
        /// <summary>
        /// Each InitService owns its own database helper, which every database method below calls.
        /// </summary>
        private Dao.InitDatabase initDatabase = new Dao.InitDatabase();
        /// <summary>
        /// One WCF client object is created for each InitService and reused by every server method
        /// in this class.
        /// </summary>
        private Wcf.Common common = new Common();

        #region 初始化数据库

        /// <summary>
        /// 创建数据库
        /// </summary>
        public void CreateDatabase()
        {
            initDatabase.CreateDatabase();
        }

        /// <summary>
        /// 是否有数据库
        /// </summary>
        /// <returns>true 有</returns>
        public bool HasDatabase()
        {
            return initDatabase.HasDatabase();
        }

        /// <summary>
        /// 移除数据库
        /// </summary>
        public void RemoveDatabase()
        {
            // CreateDataTables also calls this when table creation fails and createFailDelete is
            // true.
            initDatabase.RemoveDatabase();
        }

        /// <summary>
        /// 验证是否有表
        /// </summary>
        /// <returns></returns>
        public bool HasTable()
        {
            return initDatabase.HasTable();
        }

        /// <summary>
        /// 验证是否有表
        /// </summary>
        /// <returns></returns>
        public bool HasTable(string tableName)
        {
            // Same check as the overload without arguments, but limited to the one named table.
            return initDatabase.HasTable(tableName);
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="sqlTable"></param>
        /// <returns></returns>
        public bool CreateDataTables(string sqlTable,bool createFailDelete)
        {
            try
            {
                // DDL reports no changed rows, so success is any count that is not negative; a
                // failure throws.
                return initDatabase.CreateDataTables(sqlTable) >= 0;
            }
            catch (Exception)
            {
                // With createFailDelete an exception while creating tables drops the whole database
                // first; the error is rethrown either way, so setup can restart from an empty state.
                if (createFailDelete)
                    RemoveDatabase();
                // The bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        #endregion

        #region 服务器接口
        /// <summary>
        /// 时间日期
        /// </summary>
        /// <returns></returns>
        public SysDateTimeResponseDto GetDateTime()
        {
            var response = common.GetDatetime();
            // The server response is copied into the client DTO by matching member names through
            // the shared helper.
            return AutoMapperHelper.MapTo<SysDateTimeResponseDto>(response);
        }

        /// <summary>
        /// 查询员工
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public StoreQueryUserResponseDto QueryUser(string phone)
        {
            // Only Phone is set on the request; its other members keep their default values.
            var response = common.QueryUser(new StoreQueryUserRequest() { Phone = phone });
            return AutoMapperHelper.MapTo<StoreQueryUserResponseDto>(response);
        }

        /// <summary>
        /// 终端登录验证
        /// </summary>
        /// <returns></returns>
        public StoreUserValidateResponseDto UserValidate(StoreUserValidateRequestDto request)
        {
            // This configuration is built again on every call. IP is always sent as null and
            // TerminalType is always UserTerminal.Store, whatever the DTO holds. All other members
            // are copied by name.
            MapperConfiguration config = new MapperConfiguration(ctx =>
                ctx.CreateMap<StoreUserValidateRequestDto, StoreUserValidateRequest>()
                    .ForMember(dest => dest.IP, opt => opt.MapFrom(src => (string)null))
                    .ForMember(dest => dest.TerminalType, opt =>
                        opt.MapFrom(src => UserTerminal.Store))
                );
            var mapper = config.CreateMapper();
            var wcfRequest = mapper.Map<StoreUserValidateRequest>(request);
            var response = common.UserValidate(wcfRequest);
            return AutoMapperHelper.MapTo<StoreUserValidateResponseDto>(response);
        }

        /// <summary>
        /// 门店账号密码登陆验证
        /// </summary>
        /// <returns></returns>
        public StoreStaffValidateResponseDto StaffValidate(StoreStaffValidateRequestDto request)
        {
            // This uses the same overrides as UserValidate: no IP and a Store terminal type. Here
            // they apply to the account and password login request.
            MapperConfiguration config = new MapperConfiguration(ctx =>
                ctx.CreateMap<StoreStaffValidateRequestDto, StoreStaffValidateRequest>()
                    .ForMember(dest => dest.IP, opt => opt.MapFrom(src => (string)null))
                    .ForMember(dest => dest.TerminalType, opt =>
                        opt.MapFrom(src => UserTerminal.Store))
                );
            var mapper = config.CreateMapper();
            var wcfRequest = mapper.Map<StoreStaffValidateRequest>(request);
            var response = common.StaffValidate(wcfRequest);
            return AutoMapperHelper.MapTo<StoreStaffValidateResponseDto>(response);
        }

        /// <summary>
        ///  门店账号重置密码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreStaffEditPsdResponseDto StaffEditPsd(StoreStaffEditPsdRequestDto request)
        {
            // This is a plain name-to-name map with no member overrides, built fresh for each
            // call.
            MapperConfiguration config = new MapperConfiguration(ctx =>
                ctx.CreateMap<StoreStaffEditPsdRequestDto, StoreStaffEditPsdRequest>()
                );
            var mapper = config.CreateMapper();
            var wcfRequest = mapper.Map<StoreStaffEditPsdRequest>(request);
            var response = common.StaffEditPsd(wcfRequest);
            return AutoMapperHelper.MapTo<StoreStaffEditPsdResponseDto>(response);
        }

        /// <summary>
        /// 门店检查更新
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AppCheckUpdaterResponseDto CheckUpdater(AppCheckUpdaterRequestDto request)
        {
            // The request is mapped with the helper. The response needs its own configuration
            // because ReleaseDate comes back as a string. That string is parsed with the exact
            // pattern "yyyy-MM-dd HH:mm:ss" into the DTO's ReleaseDate.
            var response = common.CheckUpdater(AutoMapperHelper.MapTo<AppCheckUpdaterRequest>(request));
            MapperConfiguration config = new MapperConfiguration(ctx =>
                ctx.CreateMap<AppCheckUpdaterResponse, AppCheckUpdaterResponseDto>()
                   .ForMember(dest => dest.ReleaseDate, opt =>
                       opt.MapFrom(src => Tools.DateHelper.ParseExact(src.ReleaseDate, "yyyy-MM-dd HH:mm:ss")))
               );
            var mapper = config.CreateMapper();
            return mapper.Map<AppCheckUpdaterResponseDto>(response);
        }

        /// <summary>
        /// 更新完成确认
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AppUpdaterCompleteResponseDto UpdaterComplete(AppUpdaterCompleteRequestDto request)
        {
            // The helper maps both ways, so the DTO and WCF types must share member names.
            var response = common.UpdaterComplete(AutoMapperHelper.MapTo<AppUpdaterCompleteRequest>(request));
            return AutoMapperHelper.MapTo<AppUpdaterCompleteResponseDto>(response);
        }

        /// <summary>
        /// 续费地址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreRenewalFeesUrlResponseDto RenewalFeesUrl(StoreRenewalFeesUrlRequestDto request)
        {
            var response = common.RenewalFeesUrl(AutoMapperHelper.MapTo<StoreRenewalFeesUrlRequest>(request));

            // Both directions use the helper, with no member overrides.
            return AutoMapperHelper.MapTo<StoreRenewalFeesUrlResponseDto>(response);
        }

        #endregion
    }
}
