using System;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// VersionNo, Version and RequiredMinVersionNo are strings. Ordinal comparison puts "10" before
    /// "9", so parse them before comparing versions.
    /// </summary>
    public class AppCheckUpdaterResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionId { get; set; }

        /// <summary>
        /// 应用程序编号
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// 应用程序的版本号
        /// </summary>
        public string VersionNo { get; set; }


        /// <summary>
        /// 应用程序的版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 版本发布时间
        /// </summary>
        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// 版本描述
        /// </summary>
        public string VersionDesc { get; set; }

        /// <summary>
        /// 最低可升级到的版本号
        /// </summary>
        public string RequiredMinVersionNo { get; set; }

        /// <summary>
        /// 是否强制升级
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// 应用程序程序包下载地址
        /// </summary>
        public string PackURI { get; set; }
    }
}
