/*
 * Carries an update-check reply: version details, minimum required version, a mandatory flag and a
 * package URI.
 */
using Newtonsoft.Json;
using System;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class AppCheckUpdaterResponse : BaseResponse
    {
        /// <summary>
        /// These properties have no JsonProperty, so Newtonsoft binds keys by property name,
        /// ignoring case.
        /// </summary>
        public string VersionId { get; set; }
        public string AppId { get; set; }
        public string VersionNo { get; set; }
        public string Version { get; set; }
        public string ReleaseDate { get; set; }
        public string VersionDesc { get; set; }
        public string RequiredMinVersionNo { get; set; }
        public bool IsRequired { get; set; }
        public string PackURI { get; set; }
    }
}
